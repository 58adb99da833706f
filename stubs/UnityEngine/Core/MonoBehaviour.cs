// Stand-in for the Unity engine: MonoBehaviour (coroutines, Invoke; lifecycle messages are called by EngineLoop),
// written from the project's callers.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;
        internal bool m_StartQueued;
        internal bool m_Live;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // A null routine returns null here without any message, unlike Unity, which throws a
            // NullReferenceException.
            if (routine == null) return null;
            if (IsNull(this) || m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return EngineLoop.StartCoroutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine) { EngineLoop.StopCoroutine(this, routine); }

        public void StopCoroutine(Coroutine routine) { EngineLoop.StopCoroutine(routine); }

        public void StopAllCoroutines() { EngineLoop.StopAllCoroutines(this); }

        public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, -1f); }
    }

    public class YieldInstruction
    {
    }

    // Handle returned by StartCoroutine; yielding it waits until that coroutine ends.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal bool m_Done;
        internal int m_WaitKind;
        internal int m_WaitFrame;
        internal bool m_WaitBeforeEnd;
        internal float m_WaitUntil;
        internal object m_WaitObject;
        internal Coroutine m_Waiter;

        internal Coroutine()
        {
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
