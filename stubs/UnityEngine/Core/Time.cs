// Stand-in for the Unity engine: Time, the frame clock advanced by EngineLoop.RunFrame.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        private static readonly Stopwatch s_Clock = Stopwatch.StartNew();
        private static double s_LastRealtime;
        internal static int s_FrameCount;
        private static float s_Time;
        private static float s_DeltaTime;
        private static float s_UnscaledTime;
        private static float s_UnscaledDeltaTime;
        private static float s_TimeScale = 1f;
        private static float s_FixedDeltaTime = 0.02f;
        private static float s_FixedAccumulator;

        public static float time { get { return s_Time; } }
        /// <summary>
        /// deltaTime and time keep the frame's scaled values even during FixedUpdate steps, unlike
        /// Unity, which returns fixedDeltaTime and the fixed-step time there.
        /// </summary>
        public static float deltaTime { get { return s_DeltaTime; } }
        public static float unscaledTime { get { return s_UnscaledTime; } }
        public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
        public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value; }
        }

        public static float fixedDeltaTime
        {
            get { return s_FixedDeltaTime; }
            set { s_FixedDeltaTime = value; }
        }

        internal static void AdvanceFrame(float unscaledDelta)
        {
            if (unscaledDelta < 0f) unscaledDelta = 0f;
            s_FrameCount++;
            s_UnscaledDeltaTime = unscaledDelta;
            s_UnscaledTime += unscaledDelta;
            s_DeltaTime = unscaledDelta * s_TimeScale;
            s_Time += s_DeltaTime;
            s_FixedAccumulator += s_DeltaTime;
            s_LastRealtime = s_Clock.Elapsed.TotalSeconds;
        }

        // Number of FixedUpdate steps due this frame (scaled time, fixedDeltaTime each; at most a third of a second).
        internal static int TakeFixedSteps()
        {
            if (s_FixedDeltaTime <= 0f) return 0;
            int steps = 0;
            int max = Math.Max(1, (int)(0.3333333f / s_FixedDeltaTime));
            while (s_FixedAccumulator >= s_FixedDeltaTime && steps < max)
            {
                s_FixedAccumulator -= s_FixedDeltaTime;
                steps++;
            }
            if (steps == max) s_FixedAccumulator = 0f;
            return steps;
        }

        internal static void AdvanceFrameRealtime()
        {
            double now = s_Clock.Elapsed.TotalSeconds;
            float delta = s_FrameCount == 0 ? 0f : (float)(now - s_LastRealtime);
            // Like the engine, a stalled frame does not advance game time by more than a third of a second.
            if (delta > 0.3333333f) delta = 0.3333333f;
            AdvanceFrame(delta);
        }
    }
}
