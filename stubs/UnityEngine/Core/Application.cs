// Stand-in of Unity's Application (+ RuntimePlatform, SystemLanguage, NetworkReachability): paths from
// Host.SetPaths, a Linux player, log events, Quit and OpenURL recorded on the Host, the network state
// from Host.SetInternetReachability (Wi-Fi or cable unless the host says otherwise).
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
        WindowsEditor = 7, IPhonePlayer = 8, XBOX360 = 10, PS3 = 9, Android = 11, NaCl = 12, FlashPlayer = 15,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17, MetroPlayerX86 = 18, WSAPlayerX86 = 18,
        MetroPlayerX64 = 19, WSAPlayerX64 = 19, MetroPlayerARM = 20, WSAPlayerARM = 20, TizenPlayer = 23,
        PSP2 = 24, PS4 = 25, PSM = 26, XboxOne = 27, SamsungTVPlayer = 28, WiiU = 30, tvOS = 31, Switch = 32
    }

    public enum SystemLanguage
    {
        Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7,
        Danish = 8, Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15,
        Greek = 16, Hebrew = 17, Hugarian = 18, Hungarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21,
        Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28,
        Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35,
        Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41,
        Unknown = 42
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static string s_DataPath, s_StreamingAssetsPath, s_PersistentDataPath, s_TemporaryCachePath;
        internal static NetworkReachability s_InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        static string DefaultRoot => Path.Combine(Path.GetTempPath(), "unity-standin");
        public static string dataPath => s_DataPath ?? Path.Combine(DefaultRoot, "Data");
        public static string streamingAssetsPath => s_StreamingAssetsPath ?? Path.Combine(dataPath, "StreamingAssets");
        public static string persistentDataPath
        {
            get
            {
                var p = s_PersistentDataPath ?? Path.Combine(DefaultRoot, "persistent");
                try { Directory.CreateDirectory(p); } catch (Exception) { }
                return p;
            }
        }

        /// <summary>
        /// Fixed values in this stub; Unity reports the platform actually running and whether it
        /// runs in the editor.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static bool isFocused { get; internal set; } = true;
        public static string version => Host.AppVersion;
        public static NetworkReachability internetReachability => s_InternetReachability;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }

        public static SystemLanguage systemLanguage
        {
            get
            {
                var c = CultureInfo.CurrentUICulture.Name;
                if (c.StartsWith("zh", StringComparison.OrdinalIgnoreCase))
                    return c.Contains("TW") || c.Contains("HK") || c.Contains("Hant") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                if (c.StartsWith("ja")) return SystemLanguage.Japanese;
                if (c.StartsWith("ko")) return SystemLanguage.Korean;
                // Only Chinese, Japanese and Korean UI cultures are told apart here, and every
                // other culture gives English, while Unity reports the system's own language.
                return SystemLanguage.English;
            }
        }

        public static void Quit() { Host.QuitRequested = true; }
        /// <summary>
        /// exitCode is ignored in this stub; Unity passes it to the process as its exit code.
        /// </summary>
        public static void Quit(int exitCode) { Host.QuitRequested = true; }
        /// <summary>
        /// Only records the url on the Host, while Unity opens it in a browser or handler.
        /// </summary>
        public static void OpenURL(string url) { lock (Host.OpenedUrls) Host.OpenedUrls.Add(url); }

        internal static void CallLog(string condition, string stack, LogType type) => logMessageReceived?.Invoke(condition, stack, type);
        internal static void ResetEvents()
        {
            logMessageReceived = null;
            targetFrameRate = -1; runInBackground = false; isFocused = true;
            s_InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }
}
