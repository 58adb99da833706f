// Stand-in for the Unity engine's UnityEngine.Events (UnityAction, UnityEventBase, UnityEvent).
// Plain listener list written from the project's callers: AddListener, RemoveListener,
// RemoveAllListeners and Invoke (listeners are called in the order they were added). The calls a prefab's event
// holds as saved (a public method of an object of the prefab, with an optional argument: a string, a bool or an
// object of the prefab) are kept apart (GetPersistentEventCount, GetPersistentTarget, GetPersistentMethodName),
// copied with the prefab, and called first.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        // Listeners added at run time are not part of the saved event.
        [NonSerialized]
        internal readonly List<UnityAction> m_Calls = new List<UnityAction>();

        [Serializable]
        private class PersistentCall
        {
            public Object m_Target;
            public string m_MethodName;
            public object m_Argument;
        }

        private List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        // The saved calls and the listeners added at run time.
        public int listenerCount { get { return m_PersistentCalls.Count + m_Calls.Count; } }

        // What the editor saves for a call set in the inspector: target.method() or target.method(argument).
        public void AddPersistentListener(Object target, string methodName, object argument = null)
        {
            m_PersistentCalls.Add(new PersistentCall { m_Target = target, m_MethodName = methodName, m_Argument = argument });
        }

        // The saved calls, as the inspector lists them.
        public int GetPersistentEventCount() { return m_PersistentCalls.Count; }
        public Object GetPersistentTarget(int index) { return m_PersistentCalls[index].m_Target; }
        public string GetPersistentMethodName(int index) { return m_PersistentCalls[index].m_MethodName; }

        protected void InvokePersistent()
        {
            foreach (PersistentCall call in m_PersistentCalls.ToArray())
            {
                if (Object.IsNull(call.m_Target)) continue;
                object[] args = call.m_Argument == null ? new object[0] : new object[] { call.m_Argument };
                call.m_Target.GetType().GetMethod(call.m_MethodName, Array.ConvertAll(args, a => a.GetType())).Invoke(call.m_Target, args);
            }
        }

        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            m_Calls.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            // Removes every registration of the same delegate (same target and method).
            m_Calls.RemoveAll(c => c.Equals(call));
        }

        public void Invoke()
        {
            InvokePersistent();
            // A snapshot, so listeners may add or remove listeners while being called.
            UnityAction[] calls = m_Calls.ToArray();
            for (int i = 0; i < calls.Length; i++)
            {
                if (calls[i] != null)
                {
                    calls[i]();
                }
            }
        }
    }
}
