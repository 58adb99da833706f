/*
 * Queues callbacks and runs them from its own per-frame update, one per frame. It activates its
 * game object when work is queued and deactivates it once the queue is empty.
 */
using System.Collections.Generic;
using Phoenix;
using UnityEngine;

public class PleaseWaitBehaviour : MonoBehaviour
{
    private List<ExecuteWhenActivatedDelegate> m_delegatesQueue = new List<ExecuteWhenActivatedDelegate>();

    public delegate void ExecuteWhenActivatedDelegate();

    /// <summary>
    /// A callback added through this method runs on a later Update, not inside this call.
    /// </summary>
    public void Execute(ExecuteWhenActivatedDelegate func)
    {
        if (m_delegatesQueue == null)
            return;

        m_delegatesQueue.Add(func);
        gameObject.SetActive(true);
    }

    private void Update()
    {
        if (m_delegatesQueue != null && m_delegatesQueue.Count > 0)
        {
            var func = m_delegatesQueue[0];
            m_delegatesQueue.RemoveAt(0);
            // The delegate is removed before it runs, so a callback that queues more work through
            // Execute puts it at the end of the queue and keeps the object active.
            func();

            if (m_delegatesQueue.Count == 0)
                gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
