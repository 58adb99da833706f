// Stand-in for the Unity engine: UnityEngine.Object (naming, destroyed-equals-null, Destroy, Instantiate),
// written from the project's callers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string m_Name;
        internal bool m_Destroyed;
        internal bool m_DontDestroyOnLoad;

        internal virtual string GetNameInternal() { return m_Name; }
        internal virtual void SetNameInternal(string value) { m_Name = value; }

        public string name
        {
            get { return GetNameInternal(); }
            set { SetNameInternal(value); }
        }

        internal static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x);
            bool yNull = IsNull(y);
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null && !(other is Object)) return false;
            return this == o;
        }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public override string ToString() { return (m_Name ?? string.Empty) + " (" + GetType().FullName + ")"; }

        // Destroy takes effect at the end of the current frame.
        public static void Destroy(Object obj) { EngineLoop.QueueDestroy(obj, 0f); }

        public static void Destroy(Object obj, float t) { EngineLoop.QueueDestroy(obj, t); }

        public static void DestroyObject(Object obj) { EngineLoop.QueueDestroy(obj, 0f); }

        public static void DestroyImmediate(Object obj) { EngineLoop.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            if (IsNull(target)) return;
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go != null)
            {
                // Only root objects survive a scene load as a whole.
                Transform t = go.transform;
                while (t.parent != null) t = t.parent;
                t.gameObject.m_DontDestroyOnLoad = true;
            }
            target.m_DontDestroyOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object clone = Cloner.Clone(original, null, true, position, rotation);
            return clone;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        private static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsAssignableFrom(typeof(GameObject))) return go;
                foreach (Component c in go.m_Components)
                {
                    if (!IsNull(c) && type.IsInstanceOfType(c)) return c;
                }
            }
            return null;
        }
    }
}
