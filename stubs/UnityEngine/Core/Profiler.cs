// Stand-in for the Unity engine: Profiler (records nothing).
namespace UnityEngine
{
    public static class Profiler
    {
        private static bool s_Enabled;

        public static bool enabled
        {
            get { return s_Enabled; }
            set { s_Enabled = value; }
        }

        public static void BeginSample(string name)
        {
        }

        public static void EndSample()
        {
        }
    }
}
