/*
 * Draws the placement grid by passing shader values to the renderer of its mobile child object
 * through a MaterialPropertyBlock each frame: radius, centre, opacity, border rectangle, terrain
 * mask textures and invalid colour. Show and ShowForEditMode set the border rectangle and toggle
 * the object. Update only runs while the object is active, so the shader values are refreshed only
 * while the grid is visible. The borders come from the platform size for the current town hall
 * level, converted from cells to world units.
 */
using UnityEngine;
using DalviVan.GameFramework.Unity;
using Phoenix;

public class GridRendererBehaviour : MonoBehaviour
{
    #region Fields - Public

        public Vector3 Center = Vector3.zero;
        public float Radius = 400;
    
    #endregion Fields - Public

    #region Fields - Private

        [SerializeField]
        private float m_opacity = 0.5f;
        [SerializeField]
        private GameObject m_pcVersion = null;
        [SerializeField]
        private GameObject m_mobileVersion = null;

        /// <summary>
        /// Found in Start among the children of the chosen version; Update does nothing while it is
        /// null.
        /// </summary>
        private Renderer m_renderer = null;
        private Vector4 m_borders = Vector4.zero;
        MaterialPropertyBlock m_materialPropertyBlock = null;
        private GameObject m_currentVersion = null;

    #endregion Fields - Private

    #region Methods - MonoBehaviour
    
        void Start()
        {
            m_currentVersion = m_mobileVersion;
            m_currentVersion.SetActive(true);
            
            m_materialPropertyBlock = new MaterialPropertyBlock();

            m_renderer = m_currentVersion.GetComponentInChildren<Renderer>();
            
        }

        void Update()
        {
            if (m_renderer == null || m_materialPropertyBlock == null)
                return;

            PhoenixGameFramworkBehavior game = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;

            m_materialPropertyBlock.SetFloat("_Radius", Radius);
            m_materialPropertyBlock.SetVector("_Borders", m_borders);
            m_materialPropertyBlock.SetFloat("_Transparency", m_opacity);

            m_materialPropertyBlock.SetVector("_CenterPosition", new Vector4(Center.x, Center.y, Center.z, 0f));

            m_materialPropertyBlock.SetTexture("_TerrainLayersMask", game.Terrain0.GridMaskTexture);
            
            m_materialPropertyBlock.SetTexture("_TerrainLayersMaskBilinear", game.Terrain0.GridSelectedMaskTexture);

            m_materialPropertyBlock.SetColor("_InvalidColor", PhoenixGame.CurrentGameData.GridInvalidColor);

            m_renderer.SetPropertyBlock(m_materialPropertyBlock);
        }

    #endregion Methods - MonoBehaviour

    #region Methods - Public

        public Vector4 GetEditModeBorders()
        {
            PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

            Vector4 borders = Vector4.zero;
            
            int townHallLevel = game.GetTownHallLevel();

            Rect area = PhoenixGame.CurrentGameData.GetPlatformSize(townHallLevel);

            // Each rectangle edge is multiplied by the cell size. For example, xMin 2, xMax 10 and
            // a cell size of 4 give x 8 and y 40, and z and w hold the y-range the same way.
            borders.x = area.xMin * PhoenixGame.CurrentGameData.CellSize;
            borders.y = area.xMax * PhoenixGame.CurrentGameData.CellSize;
            borders.z = area.yMin * PhoenixGame.CurrentGameData.CellSize;
            borders.w = area.yMax * PhoenixGame.CurrentGameData.CellSize;

            return borders;
        }


        public void Show(bool show, Color color, Vector4 borders)
        {
            m_borders = borders;
            // Activeness changes only when it differs, so repeated calls with the same flag do no
            // work; the next Update picks up the new borders.
            if (gameObject.activeSelf != show)
                gameObject.SetActive(show);
        }

        public void ShowForEditMode(bool show)
        {
            Show(show, Color.white, GetEditModeBorders());
        }
        

    #endregion Methods - Public
    
}
