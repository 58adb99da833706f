// Stand-in for the Unity engine's ParticleSystem and its emission module, written from the project's callers.
// No particles are simulated; time and the emission switch are kept.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public struct EmissionModule
        {
            private readonly ParticleSystem m_ParticleSystem;

            internal EmissionModule(ParticleSystem particleSystem)
            {
                m_ParticleSystem = particleSystem;
            }

            public bool enabled
            {
                get { return m_ParticleSystem != null && m_ParticleSystem.m_EmissionEnabled; }
                set
                {
                    if (m_ParticleSystem != null)
                    {
                        m_ParticleSystem.m_EmissionEnabled = value;
                    }
                }
            }
        }

        private bool m_EmissionEnabled = true;

        public float time { get; set; }

        public EmissionModule emission
        {
            get { return new EmissionModule(this); }
        }

        public void Play(bool withChildren)
        {
        }

        public void Stop(bool withChildren)
        {
        }

        public void Clear()
        {
        }
    }
}
