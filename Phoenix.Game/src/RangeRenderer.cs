/*
 * Shows a range indicator by placing and scaling its mobile child at Center every frame and
 * passing the centre and the Range vector to the child's shader through a MaterialPropertyBlock.
 * SetParams sets visibility, the centre, and the min and max range in Range.x and Range.y, leaving
 * z and w untouched; Update applies them on the next frame.
 */
using UnityEngine;

public class RangeRenderer : MonoBehaviour
{
    #region Fields - Public
    
        public Vector3 Center = Vector3.zero;
        public Vector4 Range = Vector4.zero;
    #endregion Fields - Public
    #region Fields - Serialized

        [SerializeField]
        // ReSharper disable once InconsistentNaming
        private float Height = 3f;
        [SerializeField]
        private GameObject m_pcVersion = null;
        [SerializeField]
        private GameObject m_mobileVersion = null;


    #endregion Fields - Serialized
    #region Fields - Private
    
        private MaterialPropertyBlock m_parameterBlock = null;
        private Renderer m_renderer = null;
        private GameObject m_currentVersion = null;

    #endregion Fields - Private

    #region Properties - Public

        /// <summary>
        /// Mirrors the object's own active flag; while it is disabled Update stops, so the child
        /// keeps its last position and scale.
        /// </summary>
        public bool Enable
        {
            get
            {
                return gameObject.activeSelf;
            }
            set
            {
                if (gameObject.activeSelf != value)
                    gameObject.SetActive(value);
            }
        }

    #endregion Properties - Public
    
    #region Methods - Public

        public void SetParams(bool enable, Vector3 center, float minRange, float maxRange)
        {
            Enable = enable;
            Center = center;
            Range.x = minRange;
            Range.y = maxRange;
        }
    
    #endregion Methods - Public

    #region Methods - MonoBehaviour
    
        void Start()
        {
            m_currentVersion = m_mobileVersion;
            m_currentVersion.SetActive(true);

            m_parameterBlock = new MaterialPropertyBlock();

            m_renderer = m_currentVersion.GetComponentInChildren<Renderer>();

            UpdateParamBlock();
        }

        void Update()
        {
            m_currentVersion.transform.localPosition = Center;

            // The maximum range is used as a diameter, so a maxRange of 5 gives a local scale of
            // (10, Height, 10).
            m_currentVersion.transform.localScale = new Vector3(Range.y * 2, Height, Range.y * 2);

            UpdateParamBlock();
        }
        private void UpdateParamBlock()
        {
            m_parameterBlock.SetVector("_CenterPosition", new Vector4(Center.x, Center.y, Center.z, 0f));
            // The whole vector goes to the radius property, so both the min and the max range
            // reach the shader.
            m_parameterBlock.SetVector("_Radius", Range);

            if (m_renderer != null)
            {
                m_renderer.SetPropertyBlock(m_parameterBlock);
            }
        }

    #endregion Methods - MonoBehaviour
}
