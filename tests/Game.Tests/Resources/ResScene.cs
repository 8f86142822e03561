using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using LoopbackServer;
using UnityEngine;
using static Game.Tests.GameState;

namespace Game.Tests.Resources
{
    // The host's part for the resource tests: a fresh engine with its paths in a temporary folder
    // (the shipped game/Resources copied into it), the game's resource registries let go (they are statics that outlive Host.Reset), scene
    // "main"'s controller (GameMain pumps the timers, the render and dispose queues and the
    // deferred disposes every frame) with the core set up as GameMain does it, and the loopback
    // server when a test asks for one.
    // Each test class of this part: the registries and switches are let go after each test.
    public abstract class ResTest : IDisposable
    {
        public void Dispose() { ResScene.End(); }
    }

    internal static class ResScene
    {
        public static string Dir;
        public static GameServer Server;

        public static string Streaming => Path.Combine(Dir, "StreamingAssets");
        public static string Cache => Path.Combine(Dir, "persistent");

        public static void Start()
        {
            End();
            Host.Reset();
            Dir = Path.Combine(Path.GetTempPath(), "res-tests-" + Guid.NewGuid().ToString("N"));
            Host.SetPaths(Path.Combine(Dir, "data"), Streaming, Cache, Path.Combine(Dir, "tmp"));
            Directory.CreateDirectory(Streaming);
            Directory.CreateDirectory(Cache);
            Host.ResourcesPath = Path.Combine(Dir, "Resources");
            Copy(Path.Combine(Repo(), "game", "Resources"), Host.ResourcesPath);
            SandyLuaUtil._cachePath = string.Empty;
            SandyLuaUtil.getCachePath();
        }

        // Lets go of the server and of the game's registries and switches, so that neither the next
        // test nor another part's tests meet what a test left behind.
        public static void End()
        {
            if (Server != null) Server.Dispose();
            Server = null;
            if (Dir != null)
            {
                try { Directory.Delete(Dir, true); } catch (Exception) { }
                Dir = null;
            }
            ResetRegistry();
            UpdateVerControl.lst_path.Clear();
            ((IDictionary)GetStatic(typeof(SandyThemeManager), "atlasMap")).Clear();
            ((IDictionary)GetStatic(typeof(UGUIstatistics), "atlasMap")).Clear();
            ((IList)GetStatic(typeof(UGUIstatistics), "commonAtlas")).Clear();
            ((IList)GetStatic(typeof(UGUIstatistics), "cacheAtlas")).Clear();
            SandyLoader.resLang.Clear();
            SandyLoader.load_flag2 = false;
            SandyCompRenderQueue.queues.Clear();
            SandyCompRenderQueue.t_queues.Clear();
            SandyCompRenderQueue.c_queues.Clear();
            SandyCompRenderQueue.setUpdateTotal(0, 0, 0);
            SandyMonoBehCache.monos.Clear();
            SandyCore._clearMemSpeed = 0;
            SetStatic(typeof(TimeManager), "_instance", null);
            TimeManager.isPauseGame = false;
            SetStatic(typeof(UIMaterialManager), "_instance", null);
            SandyCore.forcePC = false;
            SandyCore.loadResoucesFromAB = false;
            SandyCore.inited = false;
            SandyCore.uiRoot = null;
            SandyCore.renderLevel = 0;
            SandyLuaIO.loadNoAsync = false;
            SandyLuaIO.loadABNoAsync = false;
            SandyLuaUtil._cachePath = string.Empty;
            GameLoading.resshared = null;
            Loading1.delDictQueue = null;
            GameMain.s_StartupManagerStart = false;
            GameMain.s_UIRootStart = false;
        }

        // Scene "main" as the program has it once Loading and the UI root have started: GameMain sets
        // up the core (resource scenes, the shared resources bundle, SandyCore.initAll).
        public static GameMain Main()
        {
            new GameObject("GameClearColorCamera").AddComponent<Camera>();
            GameMain main = new GameObject("GameMain").AddComponent<GameMain>();
            GameMain.s_StartupManagerStart = true;
            GameMain.s_UIRootStart = true;
            Host.Frame();
            return main;
        }

        // Frames until done: at least minFrames, and then up to 20 s of real time, so that a busy
        // machine gives the load threads and the loopback server time (as NetScene.Until).
        // The loopback server over a www folder of the temporary folder (files written by the test).
        public static GameServer Serve()
        {
            Directory.CreateDirectory(Path.Combine(Dir, "www"));
            Server = GameServer.Start(Path.Combine(Dir, "www"));
            return Server;
        }

        public static string Write(string rel, string text)
        {
            string f = Path.Combine(Dir, rel);
            Directory.CreateDirectory(Path.GetDirectoryName(f));
            File.WriteAllText(f, text);
            return f;
        }

        public static string Write(string rel, byte[] bytes)
        {
            string f = Path.Combine(Dir, rel);
            Directory.CreateDirectory(Path.GetDirectoryName(f));
            File.WriteAllBytes(f, bytes);
            return f;
        }

        public static byte[] Png(int w = 4, int h = 3)
        {
            return new Texture2D(w, h).EncodeToPNG();
        }

        // A zip of name -> bytes (a patch package, a bundle's zip form, a zip to unpack).
        public static byte[] Zip(params KeyValuePair<string, byte[]>[] entries)
        {
            MemoryStream ms = new MemoryStream();
            using (ZipArchive z = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                foreach (KeyValuePair<string, byte[]> e in entries)
                {
                    using (Stream s = z.CreateEntry(e.Key).Open()) s.Write(e.Value, 0, e.Value.Length);
                }
            }
            return ms.ToArray();
        }

        public static KeyValuePair<string, byte[]> Entry(string name, string text)
        {
            return new KeyValuePair<string, byte[]>(name, System.Text.Encoding.UTF8.GetBytes(text));
        }

        public static KeyValuePair<string, byte[]> Entry(string name, byte[] bytes)
        {
            return new KeyValuePair<string, byte[]>(name, bytes);
        }

        // What a loader's listeners hear: every event with its data.
        public sealed class Heard
        {
            public readonly List<SandyEvent> progress = new List<SandyEvent>();
            public readonly List<SandyEvent> complete = new List<SandyEvent>();
            public readonly List<SandyEvent> error = new List<SandyEvent>();
            public readonly List<SandyEvent> allComplete = new List<SandyEvent>();
            public bool Ended => complete.Count + error.Count > 0;
        }

        public static Heard Listen(RalreLinMonoBehaviour target)
        {
            Heard h = new Heard();
            target.addEventListener(SandyEventEnum.onProgressEvent, e => h.progress.Add(e), string.Empty);
            target.addEventListener(SandyEventEnum.onCompleteEvent, e => h.complete.Add(e), string.Empty);
            target.addEventListener(SandyEventEnum.onErrorEvent, e => h.error.Add(e), string.Empty);
            target.addEventListener(SandyEventEnum.onAllCompleteEvent, e => h.allComplete.Add(e), string.Empty);
            return h;
        }

        public static ResTempData Data(string url, int type, string scene = null)
        {
            ResTempData d = new ResTempData();
            d.url = url;
            d.type = type;
            d.scene = scene ?? SandySceneEnum.scene70;
            return d;
        }

        public static object Get(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }
    }
}
