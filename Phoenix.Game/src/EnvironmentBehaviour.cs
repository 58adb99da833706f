/*
 * Holds an environment's scene references: it exposes the terrain and lets callers show or hide an
 * optional integration object.
 */
using UnityEngine;

public class EnvironmentBehaviour : MonoBehaviour
{
    #region Fields - Serialized

        [SerializeField]
        private TerrainBehaviour m_terrain = null;
        [SerializeField]
        private GameObject m_integration = null;
    #endregion Fields - Serialized

    #region Properties - Public
    
        public TerrainBehaviour Terrain
        {
            get { return m_terrain; }
        }

    #endregion Properties - Public

    #region Methods - Public

        public void SetIntegrationActive(bool active)
        {
            // With no integration object assigned, the call does nothing, so environments without
            // one work.
            if (m_integration == null)
                return;

            m_integration.SetActive(active);

        }

    #endregion Methods - Public 
}
