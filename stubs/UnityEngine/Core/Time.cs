// Stand-in for UnityEngine's Time (the engine can't be had here).
namespace UnityEngine
{
    public static class Time
    {
        internal static float s_Time;
        internal static float s_UnscaledTime;
        internal static float s_DeltaTime;
        internal static float s_UnscaledDeltaTime;
        internal static float s_FixedTime;
        internal static bool s_InFixedStep;
        internal static float s_LevelLoadTime;
        static float s_TimeScale = 1f;

        public static float time { get { return s_InFixedStep ? s_FixedTime : s_Time; } }
        public static float deltaTime { get { return s_InFixedStep ? fixedDeltaTime : s_DeltaTime; } }
        public static float unscaledTime { get { return s_UnscaledTime; } }
        public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
        public static float fixedTime { get { return s_FixedTime; } }
        public static float fixedUnscaledDeltaTime { get { return fixedDeltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 1f / 3f;
        /// <summary>
        /// This returns the frame's unscaled time, so it stays the same within a frame; Unity reads
        /// the real clock on each call.
        /// </summary>
        public static float realtimeSinceStartup { get { return s_UnscaledTime; } }
        public static float timeSinceLevelLoad { get { return s_Time - s_LevelLoadTime; } }
        public static int frameCount { get; internal set; }
        public static bool inFixedTimeStep { get { return s_InFixedStep; } }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        internal static void Reset()
        {
            s_Time = s_UnscaledTime = s_DeltaTime = s_UnscaledDeltaTime = s_FixedTime = s_LevelLoadTime = 0f;
            s_InFixedStep = false;
            s_TimeScale = 1f;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
        }
    }
}
