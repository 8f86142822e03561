// Stand-in of Unity's Time: a virtual clock that Host.Frame advances.
namespace UnityEngine
{
    public class Time
    {
        internal static float s_Time, s_UnscaledTime, s_DeltaTime, s_UnscaledDeltaTime, s_Realtime, s_LevelLoadTime, s_FixedTime;
        internal static int s_FrameCount;
        internal static bool s_InFixed;
        static float s_TimeScale = 1f;

        internal static void Reset()
        {
            s_Time = s_UnscaledTime = s_DeltaTime = s_UnscaledDeltaTime = s_Realtime = s_LevelLoadTime = s_FixedTime = 0f;
            s_FrameCount = 0; s_TimeScale = 1f; fixedDeltaTime = 0.02f; maximumDeltaTime = 1f / 3f; captureFramerate = 0;
        }
        /// <summary>
        /// maximumDeltaTime is not applied here, whereas Unity caps deltaTime at it.
        /// </summary>
        internal static void Advance(float dt)
        {
            s_FrameCount++;
            s_UnscaledDeltaTime = dt;
            s_DeltaTime = dt * s_TimeScale;
            s_Time += s_DeltaTime;
            s_FixedTime = s_Time;
            s_UnscaledTime += dt;
            s_Realtime += dt;
        }

        public static float time => s_Time;
        public static float deltaTime => s_InFixed ? fixedDeltaTime : s_DeltaTime;
        public static float unscaledTime => s_UnscaledTime;
        public static float unscaledDeltaTime => s_UnscaledDeltaTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 1f / 3f;
        /// <summary>
        /// timeScale is read-only here, unlike Unity's settable timeScale, so it stays 1 after
        /// Reset.
        /// </summary>
        public static float timeScale { get => s_TimeScale; }
        public static int frameCount => s_FrameCount;
        public static float realtimeSinceStartup => s_Realtime;
        public static int captureFramerate { get; set; }
    }
}
