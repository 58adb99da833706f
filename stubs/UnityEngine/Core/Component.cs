// Stand-in for the Unity engine: Component, Behaviour (a component of a GameObject), written from the project's callers.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        internal override string GetNameInternal() { return m_GameObject != null ? m_GameObject.name : base.GetNameInternal(); }

        internal override void SetNameInternal(string value)
        {
            if (m_GameObject != null) m_GameObject.name = value;
            else base.SetNameInternal(value);
        }

        public GameObject gameObject { get { return m_GameObject; } }

        public Transform transform { get { return m_GameObject != null ? m_GameObject.transform : null; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }

        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }

        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        private bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                EngineLoop.RefreshState(this);
            }
        }

        // Sets the flag without lifecycle calls (used while cloning).
        internal bool enabledNoNotify
        {
            set { m_Enabled = value; }
        }
    }
}
