// Stand-in for the Unity engine's Light, written from the project's callers. Nothing is lit; the intensity is kept.
namespace UnityEngine
{
    public sealed class Light : Behaviour
    {
        private float m_Intensity = 1.0f;

        public float intensity
        {
            get { return m_Intensity; }
            set { m_Intensity = value; }
        }
    }
}
