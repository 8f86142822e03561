using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Game.Tests.UI;
using LoopbackServer;
using LuaInterface;
using UnityEngine;
using static Game.Tests.GameState;

namespace Game.Tests.Boot
{
    // The host's part for the boot tests, as the Player does it (Player.Setup: paths, packaged
    // Resources for the server, settings, boot scene, scene "main"), over a loopback server that
    // serves a copy of stubs/GameServer/www in a temporary folder (a test changes the file its branch
    // needs), with the cache in that folder too. The game's statics outlive Host.Reset: each boot
    // starts without them, as a new process would.
    internal sealed class BootScene : IDisposable
    {
        public readonly string Dir;
        public readonly string Www;
        public readonly GameServer Server;

        public readonly string Cache;
        public string Persistent => Path.Combine(Cache, "persistent");
        readonly string[] settingsFound; // the code's built-in addresses, which Player.Settings points at the server

        // edit: changes the www copy before the server makes its answers; settings: before the boot
        // scene is built (GameLoading.Awake reads them); cache: a cache folder kept from an earlier
        // start (by default a new one, so the start is a first install).
        public BootScene(Action<string> edit = null, Action settings = null, string cache = null)
        {
            string repo = Player.FindRepo();
            Dir = Path.Combine(Path.GetTempPath(), "boot-tests-" + Guid.NewGuid().ToString("N"));
            Www = Path.Combine(Dir, "www");
            Cache = cache ?? Path.Combine(Dir, "cache");
            Copy(Path.Combine(repo, "stubs", "GameServer", "www"), Www);
            if (edit != null) edit(Www);
            Server = GameServer.Start(Www);
            settingsFound = new[] { SandyVer.report_url, SandyVer.updatelog_url, SandyVer.soundPKG_url };
            ResetGame();
            if (settings != null) settings();
            Player.Setup(Server, Path.Combine(repo, "game"), Cache); // the Player's 1080x2160 screen
        }

        // The boot leaves none of its state to the tests that follow.
        public void Dispose()
        {
            Server.Dispose();
            Player.Untrust();
            Host.Reset();
            ResetGame();
            SandyVer.report_url = settingsFound[0];
            SandyVer.updatelog_url = settingsFound[1];
            SandyVer.soundPKG_url = settingsFound[2];
            try { Directory.Delete(Dir, true); } catch (Exception) { }
        }

        // Frames as the Player runs them (canvas layout, frame, a pause for the worker threads) until
        // done or the limit, and at least 30 s of real time on a busy machine. Game time runs at most
        // about 5 times real time (a frame of 1/30 s takes at least 6 ms): the boot's timeouts count
        // game time (15 s for clientConf.json), and on a busy machine the loopback answers must not
        // come later in game time than a phone would see them.
        public bool Run(Func<bool> done, int maxFrames = 900)
        {
            System.Diagnostics.Stopwatch w = System.Diagnostics.Stopwatch.StartNew();
            for (int i = 0; (i < maxFrames || w.ElapsedMilliseconds < 30000) && !done(); i++)
            {
                Player.Frame();
                while (w.ElapsedMilliseconds < (i + 1) * 6L) System.Threading.Thread.Sleep(1);
            }
            return done();
        }

        public static bool Logged(string text)
        {
            lock (Host.Log) return Host.Log.Exists(l => l.Contains(text));
        }

        // The game's Lua state (the main module prints to the console, not to the log: tests ask Lua).
        public static LuaState Lua => LuaScriptMgr.Instance.getLuaStateNew();

        public int Requests(string path)
        {
            return Server.Requests.FindAll(r => r.Contains(path)).Count;
        }

        // Text of a www file, changed by f (the file is read by the server when it starts).
        public static void Edit(string www, string rel, Func<string, string> f)
        {
            string p = Path.Combine(www, rel);
            File.WriteAllText(p, f(File.ReadAllText(p)));
        }

        public static void ClientConf(string www, string key, string value)
        {
            Edit(www, "version/GAME/client/pc_standin/1/clientConf.json", s =>
                System.Text.RegularExpressions.Regex.Replace(s, "\"" + key + "\": \"[^\"]*\"", "\"" + key + "\": \"" + value + "\""));
        }

        // The confirm dialog on top, or null.
        public static SandyPopupwin Dialog()
        {
            return SandyPopupwinManager.Instance() == null ? null : SandyPopupwinManager.Instance().getMaxConfirmPopId();
        }

        // Frames until a confirm dialog is up with its text; the dialog, or null at the limit.
        public SandyPopupwin WaitDialog(int maxFrames = 900)
        {
            Run(() => Dialog() != null && DialogText(Dialog()).Length > 0, maxFrames);
            return Dialog();
        }

        public static string DialogText(SandyPopupwin d)
        {
            return d.transform.Find("txtInfo").GetComponent<UnityEngine.UI.Text>().text;
        }

        // A click on t as a player makes it: the pointer pressed and released over its middle,
        // where its view lays it out.
        public static void Click(Transform t)
        {
            UIScene.ClickOn(t);
        }

        // A click on a button of the boot scene's popup, which the Player makes without layout (its
        // buttons overlap at the middle): t is put where nothing else is first.
        public static void ClickApart(Transform t)
        {
            UIScene.PutAt(t, 4000, 4000);
            UIScene.ClickOn(t);
        }

        // A loopback port that nothing listens on: a mirror or line that is down.
        public static int DeadPort()
        {
            System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // What a new process starts with, for the statics that the boot reads or sets.
        static void ResetGame()
        {
            // worker threads and their frame pump, the Lua state
            ThreadManager.Instance().close();
            SetStatic(typeof(ThreadManager), "sinstance", null);
            SetStatic(typeof(ThreadManager), "inited", false);
            ThreadManager.checkTimeoutEnabled = true;
            SetStatic(typeof(TimeManager), "_instance", null);
            TimeManager.isPauseGame = false;
            TimeManager.flag2 = false;
            ResetLua();
            UpdateVerControl.lst_path.Clear();
            TaskManager.singleton = null;
            TaskManager.playingTask = 0;
            SetStatic(typeof(WriteLog), "_registerLogCallback", false);

            // the boot scene, scene "main" and the loading chain
            GameLoading.instance = null;
            GameLoading.sdk = null;
            GameLoading.shake = null;
            GameLoading.dengluAB = null;
            GameLoading.resshared = null;
            GameLoading.pic_index = 0;
            GameLoading.pic_set_n = 0;
            GameLoading.pic_caches.Clear();
            GameMain.s_StartupManagerStart = false;
            GameMain.s_UIRootStart = false;
            SetStatic(typeof(GameMain), "s_GameMain", null);
            SetStatic(typeof(Loading), "s_Loading", null);
            SetStatic(typeof(Loading), "inited", false);
            Loading.isFirstInstall = false;
            SetStatic(typeof(Loading3), "onLoaderComplete_bool", false);
            SetStatic(typeof(Loading1), "showDiskTotal", 0);
            Loading1.delDictQueue = null;
            Loading1.cdn_index = -1;
            SDK.instance = null;
            SetStatic(typeof(ElviLix.SDKProxyManager), "m_GameObject", null);
            SetStatic(typeof(ElviLix.SDKProxyManager), "m_SDKProxy", null);
            SandyLoadPKGManager.userCURL = false;
            SandyLoaderPKGCURL.Deinitialize();
            SandyLoaderPKGCURL.downloader = null;
            Type updateManager = typeof(SandyLoaderPKG).Assembly.GetType("ElviLix.UpdateManager");
            SetStatic(updateManager, "instan", null);
            SetStatic(updateManager, "m_GameObject", null);
            Services.clientUpdatePackURL = string.Empty;

            // settings and versions
            SandyCore.forcePC = false;
            SandyCore.IsTest = false;
            SandyCore.isTest2 = false; // the fixed test addresses of Loading1/Loading4 stay out of reach
            SandyCore.isTest3 = false;
            SandyCore.testHotUpdate = false;
            SandyCore.noNeedUpdate = false;
            SandyCore.inited = false;
            SetStatic(typeof(SandyCore), "_instance", null);
            SandyCore.httpVersion = new VersionListVO();
            SandyCore.clientVersion = new VersionListVO();
            SandyCore.packclientVersion = new VersionListVO();
            SandyCore.patches = null;
            SandyCore.uiRoot = null;
            SandyCore.game = null;
            SandyCore.haveRoled = false;
            SandyCore.reportId1 = 0;
            SandyCore.reportId2 = 0;
            SetStatic(typeof(GameReport), "timerNum", null);
            SetStatic(typeof(SandyLuaIO), "nReportMaxStep", -1);
            foreach (FieldInfo f in typeof(ElviLix.CollectionManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            {
                if (!f.FieldType.IsValueType) f.SetValue(null, null); // the collections, made again from this start's settings
            }
            SandyServices.clientConfURL = string.Empty;
            SandyServices.serverListURL = string.Empty;
            SandyServices.serverListURL2 = string.Empty;
            SandyServices.loginURL = string.Empty;
            SandyServices.serverdynDataURL = string.Empty;
            SandyServices.serverListStr = string.Empty;
            SandyLuaIO.loadServerListError = 1;
            SandyLuaUtil._cachePath = string.Empty;
            SetStatic(typeof(SandyComm), "sinstance", null);
            SandyVer.isInter = 1;
            SandyVer.checkOBB = 3;
            SandyVer.logRec = 0;
            GameReport.toggle_1 = true;
            SandyDebug.isEditor = false;
            SandyDebug.bugly = false;
            SharedObject.sharedObjectKey = string.Empty;
            GameuiPanel.report_urls.Clear();

            // cameras, the UI root, popups and the per-frame queues
            ((IList)GetStatic(typeof(SandyCamera), "cams")).Clear();
            SandyCamera.camTotal = 0;
            SandyCore.uiCamera = null;
            SandyCore.clearCam = null;
            SandyCore.popAnim = null;
            SandyEngConfig.getGame = null;
            SandyEngConfig.getUIRoot = null;
            SandyEngConfig.getGameSocket = null;
            SandyEngConfig.getChatSocket = null;
            SandyUIRoot.root = null;
            SandyUIRoot.scaler = null;
            SandyUIRoot.uiCanvas = null;
            SandyUIRoot.delUIobj = null;
            SandyPopupwinCache.delUIobj = null;
            SetStatic(typeof(SandyPopupwinManager), "sinstance", null);
            SetStatic(typeof(SandyPopupwinManager), "have3DScenePopSign", string.Empty);
            SandyPopupwinManager.popwinContainer = null;
            SandyPopupwinManager.confirmPopContainer = null;
            SandyPopupwinManager.isModel = false;
            SandyPopupwinManager.hidePopContainer = false;
            ((IDictionary)GetStatic(typeof(SandyPopupwinManager), "cachePops2")).Clear();
            SandyPopupwinManager.cachePopcells.Clear();
            SandyCompRenderQueue.queues.Clear();
            SandyCompRenderQueue.t_queues.Clear();
            SandyCompRenderQueue.c_queues.Clear();
            SandyMonoBehCache.monos.Clear();
            SetStatic(typeof(SandyInputManager), "_instance", null);
            SetStatic(typeof(UIMaterialManager), "_instance", null);
            SandyClickUI.instance = null;

            // the resource registry and the bundle load queue
            ResetRegistry();
        }
    }
}
