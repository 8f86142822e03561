// Stand-in of Unity's Screen (+ ScreenOrientation, SleepTimeout): a screen whose size the host sets.
namespace UnityEngine
{
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public sealed class Screen
    {
        /// <summary>
        /// These stay 640 by 1136 until the host sets them; unlike Unity, no real display is read.
        /// </summary>
        internal static int s_Width = 640, s_Height = 1136;
        internal static void Reset()
        {
            s_Width = 640; s_Height = 1136; orientation = ScreenOrientation.Portrait; sleepTimeout = SleepTimeout.SystemSetting;
            fullScreen = false;
        }

        public static int width => s_Width;
        public static int height => s_Height;
        public static bool fullScreen { get; set; }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
}
