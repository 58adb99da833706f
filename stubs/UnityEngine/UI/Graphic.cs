// Stand-in for the Unity engine's UnityEngine.UI.Graphic and MaskableGraphic, written from the project's callers.
// Values (color, material, raycastTarget) are kept; nothing is drawn, so mesh building and the
// dirty flags are placeholders and depth stays -1 ("not drawn by a canvas").
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        protected static Texture2D s_WhiteTexture = null;

        private Color m_Color = Color.white;
        private Material m_Material;
        private bool m_RaycastTarget = true;
        [System.NonSerialized]
        private Canvas m_RegisteredCanvas;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public virtual Material material
        {
            get { return m_Material; }
            set { m_Material = value; }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        /// <summary>
        /// Null in this stub, as nothing sets s_WhiteTexture, unlike Unity, which gives its
        /// built-in white texture.
        /// </summary>
        public virtual Texture mainTexture
        {
            get { return s_WhiteTexture; }
        }

        public RectTransform rectTransform
        {
            get { return GetComponent<RectTransform>(); }
        }

        public int depth
        {
            get { return -1; }
        }

        public virtual void SetAllDirty()
        {
        }

        public virtual void SetVerticesDirty()
        {
        }

        /// <summary>
        /// Ignores the point and camera and returns raycastTarget, unlike Unity, which checks the
        /// object's raycast filter components.
        /// </summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            return m_RaycastTarget;
        }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            m_RegisteredCanvas = GetComponentInParent<Canvas>();
            GraphicRegistry.Register(m_RegisteredCanvas, this);
        }

        protected override void OnDisable()
        {
            GraphicRegistry.Unregister(m_RegisteredCanvas, this);
            m_RegisteredCanvas = null;
            base.OnDisable();
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
