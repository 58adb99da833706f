/*
 * Runs a fixed-step game loop driven by a host that calls Tick with elapsed milliseconds, which
 * add up in an accumulator. Without a thread, each whole fixed step runs OnTick and then the
 * queued delegates. After EnableThread, Tick starts at most one frame on a worker thread named
 * GameLogic. EndOfFrame, once a fixed step has built up, waits for that frame and runs the queued
 * delegates on the caller's thread. The global instance is the last GameBase constructed, and
 * Initialize must run before Tick, because it creates the timer and the command manager.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace DalviVan.GameFramework
{
    public class GameVersion
    {
        public static string    VERSION     = "1.0";
        public static int       BUILD       = 0;
        public static string    PLATFORM    = "Editor";
        public static string    MULTIAPK    = "Generic";
    }

    /// <summary>
    /// T is the concrete game itself, so Instance and GameInstance return it already typed.
    /// </summary>
    public class Game<T> : GameBase where T : Game<T>, new()
    {
        /// <summary>
        /// The global instance typed as the game; null when it is not a T.
        /// </summary>
        public static T Instance { get { return m_gameBaseInstance as T; } }

        /// <summary>
        /// The game itself, so Instance.GameInstance reads as it does on the game's behaviour.
        /// </summary>
        public T GameInstance { get { return (T)this; } }
    }

    public class GameBase
    {
        /// <summary>
        /// Overwritten by every GameBase constructor, so the last instance built wins.
        /// </summary>
        protected static GameBase m_gameBaseInstance = null;
        public delegate void CachedEventDelegate();
        /// <summary>
        /// Milliseconds received by Tick that fixed steps have not yet used up.
        /// </summary>
        private uint m_timeAccumulator = 0;
        private Timer m_timer;
        private CommandsManager m_commandsManager;
        
        /// <summary>
        /// Filled by QueueEvent and swapped for a fresh list each time it is drained.
        /// </summary>
        protected List<CachedEventDelegate> m_cachedEvents = new List<CachedEventDelegate>(100); // not thread safe

        public static int CPUCoresCount { get { return Environment.ProcessorCount; } }

        public static GameBase GameBaseInstance { get { return m_gameBaseInstance; } }

        public static IAnalytics Analytics { get; set; } = new EmptyAnalytics();

        public static IGameSettings GameSettings { get; set; } = new FakeGameSettings();

        public Timer Timer { get { return m_timer; } }

        public static IFileSystem FileSystem { get; set; }

        public CommandsManager CommandsManager { get { return m_commandsManager; } }

        public GameBase()
        {
            m_gameBaseInstance = this;
        }

        public virtual bool Initialize()
        {
            // Tick, ResetTimer and EndOfFrame read m_timer, so calling them before Initialize
            // throws a NullReferenceException.
            m_timer = new Timer();
            m_timer.Start();
            m_commandsManager = new CommandsManager(this);
            m_commandsManager.RegisterInternalCommands();
            return true;
        }

        public virtual void Shutdown()
        {
            StopThread();
            if (m_timer != null)
            {
                m_timer.Stop();
                m_timer = null;
            }
        }

        public void Tick(uint elapsedMiliseconds)
        {
            m_timeAccumulator += elapsedMiliseconds;

            if (m_useThread)
            {
                ThreadedTick(elapsedMiliseconds);
            }
            else
            {
                // With a 20 ms step and 65 ms built up, three steps run and 5 ms carries over;
                // under 20 ms nothing runs. A step of 0 would divide by zero.
                uint timeToUpdate = m_timeAccumulator / m_timer.FixedDeltaTimeInMiliseconds;

                m_timeAccumulator -= (timeToUpdate * m_timer.FixedDeltaTimeInMiliseconds);

                while (timeToUpdate > 0)
                {
                    OnTick();
                    // Delegates queued during a step run right after that same step.
                    InvokeCachedEvents();

                    --timeToUpdate;
                }
            }
        }

        public void ResetTimer()
        {
            // Drops the pending time so that no catch-up steps run after the restart.
            m_timeAccumulator = 0;
            m_timer.Stop();
            m_timer.Start();
        }

        public virtual void OnTick()
        {
            // In threaded mode, InternalTick already runs in ThreadedTick on the calling thread,
            // so the worker's OnTick must not run it again.
            if (m_useThread == false)
            {
                InternalTick();
            }
        }

        public void EnableThread()
        {
            // m_runAnotherFrame starts true, so the first Tick after this starts a worker frame.
            m_useThread = true;
            StartThread();
        }

        public void InvokeQueuedEvents()
        {
            InvokeCachedEvents();
        }

        public void QueueEvent(CachedEventDelegate action)
        {
            m_cachedEvents.Add(action); // not thread safe
        }


        public virtual void SendCommandToServer(string commandLine)
        {
        }

        private void InvokeCachedEvents()
        {
            // The list is swapped before the loop, so delegates that queue more events add to the
            // new list and run on the next pass.
            var eventsToProcess = m_cachedEvents; // not thread safe
            m_cachedEvents = new List<CachedEventDelegate>(100); // not thread safe
            for (int i = 0; i < eventsToProcess.Count; ++i)
            {
                eventsToProcess[i].Invoke();
            }
        }

        private void InternalTick()
        {
            m_timer.Tick();
            m_commandsManager.ExecuteQueuedCommands();
        }

        // thread version

        private bool            m_useThread = false;
        private Thread          m_thread;
        private AutoResetEvent  m_waitForAnotherFrame = new AutoResetEvent(false);
        private ManualResetEvent m_frameProcessedEvent = new ManualResetEvent(false);
        private ManualResetEvent m_waitForExit = new ManualResetEvent(false);
        /// <summary>
        /// The number of OnTick calls the worker makes per frame.
        /// </summary>
        private uint            m_threadFrameCountTick = 1;
        /// <summary>
        /// True when the worker may start a new frame. ThreadedTick clears it, and EndOfFrame sets
        /// it again.
        /// </summary>
        private bool            m_runAnotherFrame = true;

        public void EndOfFrame(uint elapsedMiliseconds)
        {
            // Only one step is used per call. With 50 ms built up and a 20 ms step, 30 ms remains
            // for later frames.
            if (m_timeAccumulator >= m_timer.FixedDeltaTimeInMiliseconds)
            {
                m_runAnotherFrame = true;

                m_timeAccumulator -= m_timer.FixedDeltaTimeInMiliseconds;

                // Blocks until the worker signals, so the delegates below run after that frame's
                // OnTick.
                WaitForThreadFinishFrame();

                InvokeCachedEvents();
            }
        }

        private void ThreadedTick(uint elapsedMiliseconds)
        {
            if (m_runAnotherFrame)
            {
                // The timer and commands advance on the calling thread before the worker is
                // released.
                InternalTick();
                StartNewThreadFrame();
                m_runAnotherFrame = false;
            }
        }

        private void ThreadProc()
        {
            while (true)
            {
                m_waitForAnotherFrame.WaitOne();

                // A 1 ms check of the exit event separates a wake-up from StopThread from a
                // request for a new frame.
                if (m_waitForExit.WaitOne(1))
                {
                    break;
                }

                uint threadTimeToUpdate = m_threadFrameCountTick;
                while (threadTimeToUpdate > 0)
                {
                    try
                    {
                        OnTick();
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from OnTick are logged and not rethrown so the loop keeps running
                        // and still signals the frame as done.
                        PhoenixLog.LogError("GameLogic thread OnTick exception: " + ex);
                    }
                    --threadTimeToUpdate;
                }
                // Releases WaitForThreadFinishFrame; StartNewThreadFrame resets it before the next
                // frame.
                m_frameProcessedEvent.Set();
            }
        }

        private void StartThread()
        {
            m_thread = new Thread(ThreadProc);
            m_thread.Name = "GameLogic";
            m_thread.Start();
        }

        private void StopThread()
        {
            if (m_thread == null)
            {
                return;
            }

            // Exit is signalled before the wake-up, so the woken worker sees it and leaves its
            // loop; Join then waits for the thread to end.
            m_waitForExit.Set();
            m_waitForAnotherFrame.Set();
            m_thread.Join();
        }

        private void WaitForThreadFinishFrame()
        {
            // Without a worker, EndOfFrame does not block.
            if (m_thread == null || m_frameProcessedEvent == null)
            {
                return;
            }

            m_frameProcessedEvent.WaitOne();
        }

        private void StartNewThreadFrame()
        {
            if (m_thread == null)
            {
                return;
            }

            // Reset comes before Set, so EndOfFrame cannot mistake the previous frame's signal for
            // this one.
            m_frameProcessedEvent.Reset();
            m_waitForAnotherFrame.Set();
        }
    }
}
