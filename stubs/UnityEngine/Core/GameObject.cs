// Stand-in for the Unity engine: GameObject (components, active state, tags, lookup by name/tag),
// written from the project's callers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;
        private string m_Tag = "Untagged";
        private int m_Layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool withTransform)
        {
            this.name = name;
            m_IsAsset = EngineLoop.CreatingAssets;
            if (withTransform)
            {
                Transform t = new Transform();
                AttachComponent(t);
            }
            EngineLoop.Register(this);
        }

        internal void AttachComponent(Component c)
        {
            c.m_GameObject = this;
            if (c is Transform)
            {
                m_Transform = (Transform)c;
                m_Components.Insert(0, c);
            }
            else m_Components.Add(c);
        }

        public Transform transform { get { return m_Transform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || !m_ActiveSelf) return false;
                Transform p = m_Transform != null ? m_Transform.parent : null;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public string tag
        {
            get { return m_Tag; }
            // Any string is accepted and stored in this stub, unlike Unity, which throws when the
            // tag is not defined in the project's tag list.
            set { m_Tag = value; }
        }

        public int layer
        {
            get { return m_Layer; }
            set { m_Layer = value; }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            EngineLoop.RefreshHierarchy(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return m_Transform;
            if (componentType == typeof(RectTransform))
            {
                if (m_Transform is RectTransform) return m_Transform;
                return Transform.ReplaceWithRect(this);
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type need in new Type[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (need != null && GetComponent(need) == null) AddComponent(need);
                }
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            Cloner.ApplySerializedDefaults(c, 0);
            AttachComponent(c);
            EngineLoop.OnComponentAdded(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (c is T && !IsNull(c)) return (T)(object)c;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c) && !IsNull(c)) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            foreach (Component c in m_Components)
            {
                if (c is T && !IsNull(c)) result.Add((T)(object)c);
            }
            return result.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        // The object asked is searched even when inactive; its children only when active (or includeInactive).
        private T GetComponentInChildren<T>(bool includeInactive)
        {
            T own = GetComponent<T>();
            if (own != null) return own;
            for (int i = 0; i < m_Transform.childCount; i++)
            {
                GameObject child = m_Transform.GetChild(i).gameObject;
                T found = includeInactive || child.activeInHierarchy ? child.GetComponentInChildren<T>(includeInactive) : default(T);
                if (found != null) return found;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            GetComponentsInChildren<T>(includeInactive, result);
            return result.ToArray();
        }

        private void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in m_Components)
            {
                if (c is T && !IsNull(c)) result.Add((T)(object)c);
            }
            for (int i = 0; i < m_Transform.childCount; i++)
            {
                m_Transform.GetChild(i).gameObject.GetComponentsInChildren<T>(includeInactive, result);
            }
        }

        public T GetComponentInParent<T>()
        {
            Transform t = m_Transform;
            while (t != null)
            {
                if (t.gameObject.activeInHierarchy)
                {
                    T found = t.gameObject.GetComponent<T>();
                    if (found != null) return found;
                }
                t = t.parent;
            }
            return default(T);
        }

        // Active object by name, or by a '/'-separated path from a root object.
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.IndexOf('/') >= 0)
            {
                bool rooted = name[0] == '/';
                string path = rooted ? name.Substring(1) : name;
                int slash = path.IndexOf('/');
                string first = path.Substring(0, slash);
                string rest = path.Substring(slash + 1);
                foreach (GameObject go in EngineLoop.SceneObjects())
                {
                    if (!go.activeInHierarchy || go.name != first) continue;
                    if (rooted && go.m_Transform.parent != null) continue;
                    Transform found = go.m_Transform.Find(rest);
                    if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
                }
                return null;
            }
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        /// <summary>
        /// An undefined tag gives null in this stub (and an empty array in FindGameObjectsWithTag
        /// below), unlike Unity, which throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (go.m_Tag == tag && go.activeInHierarchy) return go;
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> result = new List<GameObject>();
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (go.m_Tag == tag && go.activeInHierarchy) result.Add(go);
            }
            return result.ToArray();
        }
    }
}
