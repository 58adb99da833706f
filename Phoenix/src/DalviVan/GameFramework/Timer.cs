/*
 * Keeps two clocks: a fixed simulation time that only Tick advances, in fixed steps, and a
 * Stopwatch for real elapsed time. Start resets both; Pause, Resume and Stop act only on the
 * stopwatch, so fixed time moves only when the caller ticks.
 */
using System.Diagnostics;

namespace DalviVan.GameFramework
{
    public class Timer
    {
        private Stopwatch m_stopWatch = new Stopwatch();
        private uint m_frame;
        /// <summary>
        /// Defaults to 100 ms steps, 0.1 s, unless the constructor sets another.
        /// </summary>
        private uint m_fixedDetlaTimeInMiliseconds = 100;
        private uint m_fixedTimeInMiliseconds;
        private float m_fixedDeltaTimeInSeconds = 0.1f;
        private float m_fixedTimeInSeconds;

        public uint Frame { get { return m_frame; } }

        public uint FixedTimeInMiliseconds { get { return m_fixedTimeInMiliseconds; } }
        public uint FixedDeltaTimeInMiliseconds { get { return m_fixedDetlaTimeInMiliseconds; } }
        public float FixedTimeInSeconds { get { return m_fixedTimeInSeconds; } }
        public float FixedDeltaTimeInSeconds { get { return m_fixedDeltaTimeInSeconds; } }

        public uint TimeInMiliseconds { get { return GetTimeInMiliseconds(); } }
        public float TimeInSeconds { get { return GetTimeInSeconds(); } }

        public Timer()
        {}

        public Timer(uint fixedDeltaTimeInMiliseconds)
        {
            m_fixedDetlaTimeInMiliseconds = fixedDeltaTimeInMiliseconds;
            // Example: 16 ms gives 0.016 s per step.
            m_fixedDeltaTimeInSeconds = (float)m_fixedDetlaTimeInMiliseconds * 0.001f;
        }

        public void Start()
        {
            m_stopWatch.Reset();
            m_stopWatch.Start();

            m_frame = 0;
            m_fixedTimeInMiliseconds = 0;
            m_fixedTimeInSeconds = 0;
        }

        /// <summary>
        /// Same as Pause: the stopwatch halts without resetting and Resume continues it; only Start
        /// zeroes it.
        /// </summary>
        public void Stop()
        {
            m_stopWatch.Stop();
        }

        public void Pause()
        {
            m_stopWatch.Stop();
        }

        public void Resume()
        {
            m_stopWatch.Start();
        }

        public void Tick()
        {
            m_fixedTimeInMiliseconds += m_fixedDetlaTimeInMiliseconds;
            // Seconds are recomputed from the millisecond total rather than summed, so float error
            // does not build up; after 25 default ticks the values are 2500 ms and 2.5 s. The uint
            // total's range ends at 4,294,967,295 ms, about 49.7 days.
            m_fixedTimeInSeconds = (float)(m_fixedTimeInMiliseconds * 0.001f);
            m_frame += 1;
        }

        public void SkipFrame()
        {
            // Counts a frame without advancing fixed time.
            m_frame += 1;
        }

        private uint GetTimeInMiliseconds()
        {
            // The stopwatch's long milliseconds are cast to uint.
            return (uint)m_stopWatch.ElapsedMilliseconds;
        }

        private float GetTimeInSeconds()
        {
            return m_stopWatch.ElapsedMilliseconds * 0.001f;
        }
    }
}
