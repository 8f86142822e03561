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
    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
    public enum ApplicationInstallMode { Unknown = 0, Store = 1, DeveloperBuild = 2, Adhoc = 3, Enterprise = 4, Editor = 5 }
    public enum ApplicationSandboxType { Unknown = 0, NotSandboxed = 1, Sandboxed = 2, SandboxBroken = 3 }

    public class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);
        public delegate void LowMemoryCallback();

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static event LowMemoryCallback lowMemory;
        public static event Action quitting;
        public static event Action onBeforeRender;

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
        public static string temporaryCachePath
        {
            get
            {
                var p = s_TemporaryCachePath ?? Path.Combine(DefaultRoot, "cache");
                try { Directory.CreateDirectory(p); } catch (Exception) { }
                return p;
            }
        }
        public static string absoluteURL => "file://" + dataPath;
        [Obsolete] public static string srcValue => "";

        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        public static bool isMobilePlatform => false;
        public static bool isConsolePlatform => false;
        [Obsolete] public static bool isWebPlayer => false;
        public static bool isPlaying => true;
        public static bool isFocused { get; internal set; } = true;
        public static bool isBatchMode => false;
        public static bool isShowingSplashScreen => false;
        public static bool genuine => true;
        public static bool genuineCheckAvailable => false;
        public static string version => Host.AppVersion;
        public static string bundleIdentifier => Host.BundleIdentifier;
        public static string identifier => Host.BundleIdentifier;
        public static string productName => Host.ProductName;
        public static string companyName => Host.CompanyName;
        public static string unityVersion => "2017.4.40f1";
        public static string buildGUID => "";
        public static string cloudProjectId => "";
        public static ApplicationInstallMode installMode => ApplicationInstallMode.Unknown;
        public static ApplicationSandboxType sandboxType => ApplicationSandboxType.NotSandboxed;
        public static NetworkReachability internetReachability => s_InternetReachability;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
        public static int levelCount => SceneManagement.SceneManager.sceneCountInBuildSettings;
        [Obsolete] public static int loadedLevel => SceneManagement.SceneManager.GetActiveScene().buildIndex;
        [Obsolete] public static string loadedLevelName => SceneManagement.SceneManager.GetActiveScene().name;
        [Obsolete] public static bool isLoadingLevel => false;
        [Obsolete] public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        [Obsolete] public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        [Obsolete] public static AsyncOperation LoadLevelAsync(string name) => SceneManagement.SceneManager.LoadSceneAsync(name);
        [Obsolete] public static AsyncOperation LoadLevelAsync(int index) => SceneManagement.SceneManager.LoadSceneAsync(index);
        public static bool CanStreamedLevelBeLoaded(string levelName) => SceneManagement.SceneManager.IsRegistered(levelName);

        public static SystemLanguage systemLanguage
        {
            get
            {
                var c = CultureInfo.CurrentUICulture.Name;
                if (c.StartsWith("zh", StringComparison.OrdinalIgnoreCase))
                    return c.Contains("TW") || c.Contains("HK") || c.Contains("Hant") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                if (c.StartsWith("ja")) return SystemLanguage.Japanese;
                if (c.StartsWith("ko")) return SystemLanguage.Korean;
                return SystemLanguage.English;
            }
        }

        public static void Quit() { Host.QuitRequested = true; }
        public static void Quit(int exitCode) { Host.QuitRequested = true; }
        public static void OpenURL(string url) { lock (Host.OpenedUrls) Host.OpenedUrls.Add(url); }
        public static void CancelQuit() { Host.QuitRequested = false; }
        public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback delegateMethod) => false;
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) { var op = new AsyncOperation(); op.SetDone(); return op; }
        public static bool HasUserAuthorization(UserAuthorization mode) => false;
        public static void ExternalCall(string functionName, params object[] args) { }
        public static void ExternalEval(string script) { }
        public static bool HasProLicense() => true;
        [Obsolete] public static void RegisterLogCallback(LogCallback handler) { logMessageReceived += handler; }
        [Obsolete] public static void RegisterLogCallbackThreaded(LogCallback handler) { logMessageReceivedThreaded += handler; }
        public static StackTraceLogType GetStackTraceLogType(LogType logType) => StackTraceLogType.ScriptOnly;
        public static void SetStackTraceLogType(LogType logType, StackTraceLogType stackTraceType) { }

        internal static void CallLog(string condition, string stack, LogType type) => logMessageReceived?.Invoke(condition, stack, type);
        internal static void CallLogThreaded(string condition, string stack, LogType type) => logMessageReceivedThreaded?.Invoke(condition, stack, type);
        internal static void CallQuitting() => quitting?.Invoke();
        internal static void ResetEvents()
        {
            logMessageReceived = null; logMessageReceivedThreaded = null; lowMemory = null; quitting = null; onBeforeRender = null;
            targetFrameRate = -1; runInBackground = false; isFocused = true;
            s_InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }

    public enum UserAuthorization { WebCam = 1, Microphone = 2 }
    public enum StackTraceLogType { None = 0, ScriptOnly = 1, Full = 2 }
}
