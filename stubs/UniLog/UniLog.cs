// Stand-in for the UniLog plugin (namespace UniLog): SetTimeout, which runs a callback once, on the engine's main
// thread, after a delay in milliseconds. The callbacks are run from the Update of a hidden MonoBehaviour, so they
// may touch game objects.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace UniLog
{
    public static class UniLog
    {
        public static void SetTimeout(Action callback, long delayMilliseconds)
        {
            UniLogTimers.Add(callback, delayMilliseconds);
        }
    }

    internal class UniLogTimers : MonoBehaviour
    {
        private struct Timer
        {
            public long DueMilliseconds;
            public Action Callback;
        }

        private static readonly Stopwatch m_clock = Stopwatch.StartNew();
        private static readonly List<Timer> m_timers = new List<Timer>();
        private static UniLogTimers m_instance;

        internal static void Add(Action callback, long delayMilliseconds)
        {
            lock (m_timers)
            {
                m_timers.Add(new Timer { DueMilliseconds = m_clock.ElapsedMilliseconds + delayMilliseconds, Callback = callback });
            }

            if (m_instance == null)
            {
                m_instance = new GameObject("UniLog").AddComponent<UniLogTimers>();
                DontDestroyOnLoad(m_instance.gameObject);
            }
        }

        void Update()
        {
            // Due callbacks run in the order of their due time; among equal times, in the order they were set.
            while (true)
            {
                Action callback = null;
                lock (m_timers)
                {
                    long now = m_clock.ElapsedMilliseconds;
                    int next = -1;
                    for (int i = 0; i < m_timers.Count; i++)
                    {
                        if (m_timers[i].DueMilliseconds <= now && (next < 0 || m_timers[i].DueMilliseconds < m_timers[next].DueMilliseconds))
                        {
                            next = i;
                        }
                    }
                    if (next < 0)
                    {
                        return;
                    }
                    callback = m_timers[next].Callback;
                    m_timers.RemoveAt(next);
                }

                if (callback != null)
                {
                    callback();
                }
            }
        }
    }
}
