// Stand-in for the Unity engine's UnityEngine.UI.BaseMeshEffect, written from the project's callers.
// Base of mesh modifiers; graphic is the Graphic on the same object. No mesh is built, so
// ModifyMesh is only called by whoever calls it.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class BaseMeshEffect : UIBehaviour
    {
        private Graphic m_Graphic;

        protected Graphic graphic
        {
            get
            {
                if (m_Graphic == null)
                {
                    m_Graphic = GetComponent<Graphic>();
                }
                return m_Graphic;
            }
        }

        public abstract void ModifyMesh(VertexHelper vh);
    }
}
