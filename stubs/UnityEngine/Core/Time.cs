// Stand-in for UnityEngine's Time (engine not available here); the player loop sets it.
namespace UnityEngine
{
    public static class Time
    {
        static float s_TimeScale = 1f;

        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>
        /// Equals deltaTime in this stub, whereas Unity smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedUnscaledDeltaTime => fixedDeltaTime;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad => time - LevelLoadTime;
        public static float fixedTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        /// <summary>
        /// Equals fixedTime here, unlike Unity, where it ignores timeScale.
        /// </summary>
        public static float fixedUnscaledTime => fixedTime;
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static bool inFixedTimeStep { get; internal set; }
        public static int captureFramerate { get; set; }
        internal static float LevelLoadTime;

        public static float timeScale
        {
            get => s_TimeScale;
            set
            {
                if (value < 0f) throw new System.ArgumentException("Time.timeScale is out of range.");
                s_TimeScale = value;
            }
        }
    }
}
