// Stand-in for UnityEngine.Time (not Unity itself): simulated time that the player loop advances by a fixed
// step each frame, scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        static float s_DeltaTime, s_UnscaledDeltaTime, s_FixedDeltaTime = 0.02f;
        internal static bool m_InFixedStep;

        public static float time { get; private set; }
        public static float deltaTime { get { return m_InFixedStep ? s_FixedDeltaTime : s_DeltaTime; } }
        /// <summary>
        /// Gives the unsmoothed deltaTime, whereas Unity smooths it.
        /// </summary>
        public static float smoothDeltaTime { get { return s_DeltaTime; } }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get { return time - LevelLoadTime; } }
        internal static float LevelLoadTime;
        public static float fixedTime { get; internal set; }
        public static float fixedDeltaTime { get { return s_FixedDeltaTime; } set { s_FixedDeltaTime = value > 0.0001f ? value : 0.0001f; } }
        /// <summary>
        /// Kept but never applied: Advance does not cap deltaTime by it, unlike Unity.
        /// </summary>
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            frameCount++;
            s_UnscaledDeltaTime = step;
            unscaledTime += step;
            realtimeSinceStartup += step;
            s_DeltaTime = step * timeScale;
            time += s_DeltaTime;
        }
    }
}
