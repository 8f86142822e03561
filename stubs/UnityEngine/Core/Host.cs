// The host API of the engine stand-in (not a Unity type): what the player stand-in and the tests use to build
// scenes, run frames on a virtual clock, press the pointer or a GUI button, set the network state, and read
// what the code logged, quit or opened.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        // --- what the code did ---
        public static bool QuitRequested;
        public static readonly List<string> OpenedUrls = new List<string>();
        public static readonly List<string> Log = new List<string>();
        public static X509Certificate2 TrustedCertificate;

        // --- settings of the stand-in player (plain values) ---
        public static bool EchoLog = true;
        public static bool IsDebugBuild;
        public static string AppVersion = "1.0.0";
        public static string BundleIdentifier = "com.example.game";
        public static string ProductName = "Game";
        public static string CompanyName = "Example";

        // delivers pointer events (0 down, 1 move, 2 up) to the UI; set by the EventSystems part
        public static Action<int, Vector2> pointerHandler;

        static string s_ResourcesPath;
        static Thread s_MainThread;
        static bool s_InFrame, s_QuitSent;
        [ThreadStatic] static bool s_InLogCallback;
        static readonly Queue<KeyValuePair<string, KeyValuePair<string, LogType>>> s_ThreadLogs = new Queue<KeyValuePair<string, KeyValuePair<string, LogType>>>();

        public static void Reset()
        {
            s_MainThread = Thread.CurrentThread;
            Engine.Clear();
            SceneManager.Reset();
            Time.Reset();
            Input.Reset();
            Screen.Reset();
            Application.ResetEvents();
            QuitRequested = false;
            s_QuitSent = false;
            lock (OpenedUrls) OpenedUrls.Clear();
            lock (Log) Log.Clear();
            lock (s_ThreadLogs) s_ThreadLogs.Clear();
            GUILayout.s_Pressed.Clear();
            s_InFrame = false;
        }

        public static void SetPaths(string dataPath, string streamingAssetsPath, string persistentDataPath, string temporaryCachePath)
        {
            Application.s_DataPath = dataPath;
            Application.s_StreamingAssetsPath = streamingAssetsPath;
            Application.s_PersistentDataPath = persistentDataPath;
            Application.s_TemporaryCachePath = temporaryCachePath;
            PlayerPrefs.Unload();
        }

        // folder read by Resources.Load
        public static string ResourcesPath
        {
            get => s_ResourcesPath ?? Path.Combine(Application.dataPath, "Resources");
            set => s_ResourcesPath = value;
        }

        public static void SetScreenSize(int width, int height) { Screen.s_Width = width; Screen.s_Height = height; }

        // Application.internetReachability until the next Reset (which makes it Wi-Fi again)
        public static void SetInternetReachability(NetworkReachability reachability) { Application.s_InternetReachability = reachability; }

        internal static bool IsMainThread => s_MainThread == null || s_MainThread == Thread.CurrentThread;

        // one frame in Unity's order
        public static void Frame(float deltaTime = 1f / 30f)
        {
            if (s_InFrame) throw new InvalidOperationException("Host.Frame called from inside a frame");
            s_InFrame = true;
            s_MainThread = Thread.CurrentThread;
            try
            {
                Time.Advance(deltaTime);
                Input.BeginFrame();
                FlushThreadLogs();
                SceneManager.Process();
                Engine.RunStarts();
                Time.s_InFixed = true;
                try
                {
                    // FixedUpdate and the fixed coroutine phase run exactly once per Frame
                    // whatever deltaTime is; Unity runs them zero or more times per frame to keep
                    // its fixed timestep.
                    Engine.RunMessage("FixedUpdate");
                    Engine.RunCoroutines(Engine.Phase.Fixed);
                }
                finally { Time.s_InFixed = false; }
                Engine.RunMessage("Update");
                Engine.RunInvokes();
                Engine.RunCoroutines(Engine.Phase.AfterUpdate);
                Engine.RunMessage("LateUpdate");
                Engine.RunMessage("OnGUI");
                GUILayout.s_Pressed.Clear();
                Engine.RunCoroutines(Engine.Phase.EndOfFrame);
                Engine.RunDestroys();
                // A requested quit only broadcasts OnApplicationQuit once; later Frame calls keep
                // running scripts, whereas Unity shuts the player down after that message.
                if (QuitRequested && !s_QuitSent)
                {
                    s_QuitSent = true;
                    Engine.Broadcast("OnApplicationQuit", null);
                }
                Engine.Compact();
                Input.EndFrame();
            }
            finally { s_InFrame = false; }
        }

        public static void Run(int frames, float dt = 1f / 30f)
        {
            for (int i = 0; i < frames; i++) Frame(dt);
        }

        // runs frames until done() (sleeping ~1 ms between frames so that background threads progress)
        public static bool RunUntil(Func<bool> done, int maxFrames = 3000, float dt = 1f / 30f)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (done()) return true;
                Frame(dt);
                Thread.Sleep(1);
            }
            return done();
        }

        public static void RegisterScene(string name, Action build) => SceneManager.Register(name, build);

        // --- pointer and keys ---
        public static void PointerDown(Vector2 screen) { Input.OnPointer(0, screen); pointerHandler?.Invoke(0, screen); }
        public static void PointerMove(Vector2 screen) { Input.OnPointer(1, screen); pointerHandler?.Invoke(1, screen); }
        public static void PointerUp(Vector2 screen) { Input.OnPointer(2, screen); pointerHandler?.Invoke(2, screen); }
        // a second finger on the screen (Input's second touch), for pinches; the pointer is the first
        public static void SecondFingerDown(Vector2 screen) => Input.OnSecondFinger(0, screen);
        public static void SecondFingerMove(Vector2 screen) => Input.OnSecondFinger(1, screen);
        public static void SecondFingerUp(Vector2 screen) => Input.OnSecondFinger(2, screen);
        public static void Scroll(float delta) => Input.OnScroll(delta);
        // a press on the immediate-mode GUI button with this label: its GUILayout.Button answers true
        // once, in the next frame's OnGUI
        public static void PressGUIButton(string label) => GUILayout.s_Pressed.Add(label);

        // --- log ---
        internal static void Write(LogType type, string message, string stackTrace)
        {
            string line = type == LogType.Log ? message : "[" + type + "] " + message;
            lock (Log) Log.Add(line);
            if (EchoLog)
            {
                if (type == LogType.Log) Console.Out.WriteLine(line);
                else Console.Out.WriteLine(type == LogType.Exception && stackTrace != null ? "[Exception] " + stackTrace : line);
            }
            if (stackTrace == null)
                stackTrace = type == LogType.Log || type == LogType.Warning ? "" : Environment.StackTrace;
            if (s_InLogCallback) return;
            s_InLogCallback = true;
            try
            {
                if (IsMainThread)
                {
                    try { Application.CallLog(message, stackTrace, type); } catch (Exception) { }
                }
                else lock (s_ThreadLogs) s_ThreadLogs.Enqueue(new KeyValuePair<string, KeyValuePair<string, LogType>>(message, new KeyValuePair<string, LogType>(stackTrace, type)));
            }
            finally { s_InLogCallback = false; }
        }

        static void FlushThreadLogs()
        {
            while (true)
            {
                KeyValuePair<string, KeyValuePair<string, LogType>> e;
                lock (s_ThreadLogs)
                {
                    if (s_ThreadLogs.Count == 0) return;
                    e = s_ThreadLogs.Dequeue();
                }
                s_InLogCallback = true;
                try { Application.CallLog(e.Key, e.Value.Key, e.Value.Value); } catch (Exception) { }
                finally { s_InLogCallback = false; }
            }
        }
    }
}
