/*
 * Shows a tinted rectangle over an invalid area, either steadily through Show or as a timed fade
 * through Blink, driven by an AnimationCurve. Update multiplies the chosen colour's alpha by the
 * current alpha and pushes it, with the border rectangle, to the shader of the mobile child's
 * renderer. Blink's coroutine animates that alpha and deactivates the object when its time runs
 * out. Edit mode uses the platform area for the town hall level. Attack mode spans x from zero to
 * the territory border progress and covers the full map height in z.
 */
using UnityEngine;
using System.Collections;
using DalviVan.GameFramework.Unity;
using Phoenix;

public class InvalidAreaBehaviour : MonoBehaviour
{
    #region Fields - Public

        public Color AttackModeColor
        {
            get { return m_attackModeColor; }
        }

    #endregion Fields - Public
    #region Fields - Serialized

        [SerializeField]
        private AnimationCurve m_blinkCurve = null;
        [SerializeField]
        private Color m_editModeColor = Color.red;
        [SerializeField]
        private float m_attackBlinkTime = 0.5f;
        [SerializeField]
        private Color m_attackModeColor = Color.red;
        [SerializeField]
        private GameObject m_pcVersion = null;
        [SerializeField]
        private GameObject m_mobileVersion = null;

    #endregion Fields - Serialized

    #region Fields - Private

        private GameObject m_currentVersion = null;
        private Renderer m_renderer = null;
        private MaterialPropertyBlock m_materialPropertyBlock = null;
        private Color m_currentColor = Color.red;
        private float m_currentAlpha = 0f;
        private float m_blinkTotalTime = 1f;
        /// <summary>
        /// Holds Time.time from the latest Blink call. Every running blink coroutine reads it, so a
        /// new Blink also extends any earlier coroutine to the new end time.
        /// </summary>
        private float m_blinkStartTime = 0f;
        private Vector4 m_borders = Vector4.zero;

    #endregion Fields - Private

    #region Methods - MonoBehaviour
    
        void Start()
        {
            m_currentVersion = m_mobileVersion;
            m_currentVersion.SetActive(true);

            m_renderer = m_currentVersion.GetComponentInChildren<Renderer>();

            m_materialPropertyBlock = new MaterialPropertyBlock();
        }

        void Update()
        {
            if (m_renderer == null || m_materialPropertyBlock == null)
                return;

            Color c = m_currentColor;
            // An alpha of 0 hides the area without deactivating the object, which is how a blink
            // starts out invisible.
            c.a *= m_currentAlpha;
            m_materialPropertyBlock.SetColor("_Color", c);

            m_materialPropertyBlock.SetVector("_Borders", m_borders);
            m_renderer.SetPropertyBlock(m_materialPropertyBlock);
        }

    #endregion Methods - MonoBehaviour

    #region Methods - Public

        public void BlinkForAttackMode()
        {
            Blink(m_attackBlinkTime, m_attackModeColor, GetAttackModeBorders());
        }

        public void Blink(float time, Color color, Vector4 borders)
        {
            m_currentColor = color;
            m_borders = borders;
            m_currentAlpha = 0f;

            if (!gameObject.activeSelf)
                gameObject.SetActive(true);

            m_blinkTotalTime = time;
            m_blinkStartTime = Time.time;
            StartCoroutine(BlinkCoroutine());
        }

        IEnumerator BlinkCoroutine()
        {
            // This part runs inside StartCoroutine up to the first yield, so with a time of zero
            // or less the loop is skipped and the object is deactivated at once.
            while (Time.time - m_blinkStartTime < m_blinkTotalTime)
            {
                // Blink progress normalised to [0, 1) is the curve input; for a 0.5 second blink,
                // 0.25 seconds in gives t = 0.5.
                float t = (Time.time - m_blinkStartTime) / m_blinkTotalTime;
                m_currentAlpha = m_blinkCurve.Evaluate(t);
                yield return null;
            }
            gameObject.SetActive(false);
        }

        public Vector4 GetEditModeBorders()
        {
            PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

            Vector4 borders = Vector4.zero;

            int townHallLevel = game.GetTownHallLevel();
            Rect area = PhoenixGame.CurrentGameData.GetPlatformSize(townHallLevel);


            borders.x = area.xMin * PhoenixGame.CurrentGameData.CellSize;
            borders.y = area.xMax * PhoenixGame.CurrentGameData.CellSize;
            borders.z = area.yMin * PhoenixGame.CurrentGameData.CellSize;
            borders.w = area.yMax * PhoenixGame.CurrentGameData.CellSize;

            return borders;
        }

        public Vector4 GetAttackModeBorders()
        {
            PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

            Vector4 borders = Vector4.zero;

            int townHallLevel = game.GetTownHallLevel();
            Rect area = PhoenixGame.CurrentGameData.GetPlatformSize(townHallLevel);

            borders.x = 0f;
            // The x range grows with the territory border progress, while z covers the whole map:
            // MapSizeY cells times the cell size.
            borders.y = game.BattleManager.TerritoryBorder.m_borderProgress;
            borders.z = 0f;
            borders.w = PhoenixGame.CurrentGameData.MapSizeY * PhoenixGame.CurrentGameData.CellSize;

            return borders;
        }

        public void Show(bool show, Color color, Vector4 borders)
        {
            m_currentColor = color;
            m_borders = borders;
            // Sets alpha directly with no fade; a blink coroutine that is still running keeps
            // overwriting it and deactivates the object when its time ends.
            m_currentAlpha = show ? 1f : 0f;
            if (gameObject.activeSelf != show)
                gameObject.SetActive(show);
        }

        public void ShowForEditMode(bool show)
        {
            Show(show, m_editModeColor, GetEditModeBorders());
        }
        

    #endregion Methods - Public
    
}
