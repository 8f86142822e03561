using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using static Game.Tests.GameState;
using UnityEngine.UI;

namespace Game.Tests.UI
{
    // The host's part for the UI tests: a fresh engine with its paths in a temporary folder (the
    // shipped game/Resources copied into it), the game's own singletons let go, and the scene
    // objects the code finds. World space is screen pixels; canvases sit at the lower-left corner.
    internal static class UIScene
    {
        public static string Dir;

        public static string Start()
        {
            Host.Reset();
            if (Dir != null)
            {
                try { Directory.Delete(Dir, true); } catch (Exception) { } // the last test's folder
            }
            Dir = Path.Combine(Path.GetTempPath(), "ui-tests-" + Guid.NewGuid().ToString("N"));
            Host.SetPaths(Path.Combine(Dir, "data"), Path.Combine(Dir, "StreamingAssets"), Path.Combine(Dir, "persistent"), Path.Combine(Dir, "cache"));
            Directory.CreateDirectory(Path.Combine(Dir, "persistent"));
            Directory.CreateDirectory(Path.Combine(Dir, "cache"));
            Host.ResourcesPath = Path.Combine(Dir, "Resources");
            Copy(Path.Combine(Repo(), "game", "Resources"), Host.ResourcesPath);
            Host.SetScreenSize(640, 1136);

            // The game's singletons and queues outlive Host.Reset: each test starts without them.
            SandyCompRenderQueue.queues.Clear();
            SandyCompRenderQueue.t_queues.Clear();
            SandyCompRenderQueue.c_queues.Clear();
            SetStatic(typeof(TimeManager), "_instance", null);
            TimeManager.isPauseGame = false;
            ResetRegistry(); // the bundle load queue pumped on that TimeManager
            SetStatic(typeof(SandyInputManager), "_instance", null);
            SandyInputManager._buttonClick = true;
            SetStatic(typeof(SandyInputManager), "clickTimer", -1);
            SetStatic(typeof(SandyPopupwinManager), "sinstance", null);
            SetStatic(typeof(SandyPopupwinManager), "have3DScenePopSign", string.Empty);
            SandyPopupwinManager.popwinContainer = null;
            SandyPopupwinManager.confirmPopContainer = null;
            SandyPopupwinManager.isModel = false;
            SandyPopupwinManager.hidePopContainer = false;
            ((System.Collections.IDictionary)GetStatic(typeof(SandyPopupwinManager), "cachePops2")).Clear();
            ((System.Collections.IDictionary)GetStatic(typeof(SandyThemeManager), "atlasMap")).Clear();
            GameMain.s_StartupManagerStart = false;
            GameMain.s_UIRootStart = false;
            SandyUIRoot.root = null;
            SandyCore.uiRoot = null;
            SandyCore.game = new SandyGame();
            SandyGame.touchEnabled = true;
            SandyEngConfig.luaInit = false;
            SandyCore.inited = false;
            SandyCore.forcePC = false; // the plain desktop paths, whatever a start before set
            SandyLuaUtil._cachePath = string.Empty;
            return Dir;
        }

        // Frames until done: at least minFrames, and then up to 20 s of real time, so that a busy
        // machine gives the download threads and the loopback server time (as NetScene.Until).
        // The controller of scene "main": it pumps the timers and the render queue every frame.
        public static GameMain Main()
        {
            return new GameObject("GameMain").AddComponent<GameMain>();
        }

        // GameMain sets up the core (resource scenes, SandyCore.initAll) once Loading and the UI root
        // have started: loads run from here on. Needs Main().
        public static void Core()
        {
            new GameObject("GameClearColorCamera").AddComponent<Camera>();
            GameMain.s_StartupManagerStart = true;
            GameMain.s_UIRootStart = true;
            Host.Frame();
        }

        public static RectTransform Canvas(string name = "Canvas", float w = 640, float h = 1136)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.AddComponent<Canvas>();
            RectTransform rt = (RectTransform)go.transform;
            rt.pivot = Vector2.zero;
            rt.sizeDelta = new Vector2(w, h);
            rt.position = Vector3.zero;
            return rt;
        }

        // An object at (x, y) of its parent's lower-left corner, w x h, with the given components.
        public static RectTransform Rect(string name, Transform parent, float x, float y, float w, float h, params Type[] comps)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            RectTransform rt = (RectTransform)go.transform;
            rt.SetParent(parent, false);
            Place(rt, x, y, w, h);
            foreach (Type t in comps) go.AddComponent(t);
            return rt;
        }

        public static void Place(Transform t, float x, float y, float w, float h)
        {
            RectTransform rt = (RectTransform)t;
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.zero;
            rt.pivot = Vector2.zero;
            rt.sizeDelta = new Vector2(w, h);
            rt.anchoredPosition = new Vector2(x, y);
        }

        // Lays t out w x h with its lower-left corner at (x, y) of the screen.
        public static void PutAt(Transform t, float x, float y, float w = 80, float h = 40)
        {
            Place(t, 0, 0, w, h);
            t.position = new Vector3(x, y, 0);
        }

        // A click on the middle of t.
        public static void ClickOn(Transform t)
        {
            Vector3[] c = new Vector3[4];
            ((RectTransform)t).GetWorldCorners(c);
            Click((c[0].x + c[2].x) / 2, (c[0].y + c[2].y) / 2);
        }

        // A view written in the prefab text format, put into Resources as path and loaded from there.
        public static void Prefab(string path, string text)
        {
            string file = Path.Combine(Host.ResourcesPath, path + ".prefab");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        public static GameObject View(string path, string text, Transform parent)
        {
            Prefab(path, text);
            GameObject go = (GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(path));
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }

        // An atlas as the loaders keep it: a UIAtlas whose sprites are blank w x h pictures.
        public static UIAtlas Atlas(string path, params string[] sprites)
        {
            GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
            UIAtlas atlas = go.AddComponent<UIAtlas>();
            List<Sprite> list = new List<Sprite>();
            foreach (string s in sprites)
            {
                Texture2D tex = new Texture2D(32, 16);
                Sprite sp = Sprite.Create(tex, new Rect(0, 0, 32, 16), new Vector2(0.5f, 0.5f));
                sp.name = s;
                list.Add(sp);
            }
            atlas.sprites = list.ToArray();
            ResTempData d = SandyUITools.createResData();
            d.url = path;
            d.atlas = go.name;
            SandyThemeManager.putAtlas(d, atlas);
            return atlas;
        }

        public static void Click(float x, float y)
        {
            Host.PointerDown(new Vector2(x, y));
            Host.PointerUp(new Vector2(x, y));
        }

        // A drag from `from` to `to` in steps, a frame between each: the press is 5 px before from,
        // so that the drag begins at from (past the EventSystem's drag threshold).
        public static void Drag(Vector2 from, Vector2 to, int steps = 4)
        {
            Host.PointerDown(from - (to - from).normalized * 5f);
            Host.Frame();
            Host.PointerMove(from);
            Host.Frame();
            for (int i = 1; i <= steps; i++)
            {
                Host.PointerMove(Vector2.Lerp(from, to, (float)i / steps));
                Host.Frame();
            }
            Host.PointerUp(to);
            Host.Frame();
        }

        // App events heard during a test, by name.
        public static List<SandyEvent> Hear(string evtName)
        {
            List<SandyEvent> heard = new List<SandyEvent>();
            SandyCore.game.addEventListener(evtName, e => heard.Add(e));
            return heard;
        }

        public static List<SandyEvent> Hear(SandyMonoBehaviour comp, string evtName)
        {
            List<SandyEvent> heard = new List<SandyEvent>();
            comp.addEventListener(evtName, e => heard.Add(e));
            return heard;
        }
    }
}
