// Stand-in for UnityEngine.Screen, SystemInfo, QualitySettings and SleepTimeout (not Unity itself): a fixed
// landscape screen and this machine's facts; settings keep what is set.
using System;

namespace UnityEngine
{
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }
    public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static float dpi { get { return 96f; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        /// <summary>
        /// The fullscreen argument is ignored and width and height change at once, whereas Unity
        /// switches resolution when the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return Environment.OSVersion.Platform.ToString(); } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string deviceUniqueIdentifier { get { return (Environment.MachineName + "/" + Environment.UserName).GetHashCode().ToString("x8"); } }
        /// <summary>
        /// Fixed at 4096, whereas Unity reports this machine's memory in megabytes.
        /// </summary>
        public static int systemMemorySize { get { return 4096; } }
        public static bool supportsImageEffects { get { return false; } }
    }

    public static class QualitySettings
    {
        static int s_Level = 2;
        public static int antiAliasing { get; set; }
        public static int vSyncCount { get; set; }
        public static int maxQueuedFrames { get; set; } = 2;
        public static int GetQualityLevel() { return s_Level; }
        public static void SetQualityLevel(int index) { s_Level = index; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { s_Level = index; }
    }
}
