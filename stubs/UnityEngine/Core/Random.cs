// Stand-in for the Unity engine: Random (seedable), written from the project's callers.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_Random = new System.Random();

        // Reseeds the generator (deterministic runs and tests).
        public static void InitState(int seed) { s_Random = new System.Random(seed); }

        // Inclusive of both ends.
        public static float Range(float min, float max)
        {
            return (float)(min + Unit() * ((double)max - min));
        }

        // Excludes max; returns min when the range is empty.
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            return s_Random.Next(min, max);
        }

        public static float value { get { return (float)Unit(); } }

        // Uniform in [0, 1], both ends included.
        private static double Unit() { return s_Random.Next() / (double)(int.MaxValue - 1); }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3((float)(s_Random.NextDouble() * 2 - 1), (float)(s_Random.NextDouble() * 2 - 1), (float)(s_Random.NextDouble() * 2 - 1));
                    if (v.sqrMagnitude <= 1f) return v;
                }
            }
        }
    }
}
