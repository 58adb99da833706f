// Stand-in for the Unity engine's UnityEngine.Events (UnityAction, UnityEventBase, UnityEvent).
// Plain listener list written from the project's callers: AddListener, RemoveListener,
// RemoveAllListeners and Invoke (listeners are called in the order they were added).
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
