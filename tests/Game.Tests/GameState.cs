using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LuaInterface;
using UnityEngine;

namespace Game.Tests
{
    // What the test scenes of every part share: the game's statics set and read by name, the
    // checkout's files, the frames that wait for threads and loopback, and the resource registry with
    // the bundle load queue. These statics outlive Host.Reset; the queue pumps on a frame listener
    // of TimeManager, so one left from a cleared TimeManager would never run again.
    internal static class GameState
    {
        public static void SetStatic(Type t, string name, object v)
        {
            t.GetField(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, v);
        }

        public static object GetStatic(Type t, string name)
        {
            return t.GetField(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
        }

        public static string Repo()
        {
            for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            {
                if (File.Exists(Path.Combine(d.FullName, "Game.sln"))) return d.FullName;
            }
            throw new DirectoryNotFoundException("Game.sln not found above " + AppContext.BaseDirectory);
        }

        public static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            if (!Directory.Exists(from)) return;
            foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string dest = Path.Combine(to, Path.GetRelativePath(from, f));
                Directory.CreateDirectory(Path.GetDirectoryName(dest));
                File.Copy(f, dest, true);
            }
        }

        // Frames until done: at least minFrames, and then up to 20 s of real time, so that a busy
        // machine gives the background threads and the loopback server time.
        public static bool Until(Func<bool> done, int minFrames = 600, float dt = 1f / 30f)
        {
            System.Diagnostics.Stopwatch w = System.Diagnostics.Stopwatch.StartNew();
            for (int n = 0; !done(); n++)
            {
                if (n >= minFrames && w.ElapsedMilliseconds > 20000) return false;
                Host.Frame(dt);
                System.Threading.Thread.Sleep(n < minFrames ? 1 : 10); // past the frames: slower, so game-time timeouts do not race the threads
            }
            return true;
        }

        // The program makes one Lua state and installs require once per run: a test starts from none.
        public static void ResetLua()
        {
            LuaScriptMgr old = (LuaScriptMgr)GetStatic(typeof(LuaScriptMgr), "_instance");
            if (old != null)
            {
                LuaState s = (LuaState)typeof(LuaScriptMgr).GetField("lua", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(old);
                if (s != null) s.Dispose();
            }
            SetStatic(typeof(LuaScriptMgr), "_instance", null);
            SetStatic(typeof(SandyLuaInit), "_mgr", null);
            SandyLuaInit.inited = false;
            SandyLuaInit.luacache = new Dictionary<string, byte[]>();
            SandyLuaInit.luacacheNew = new Dictionary<string, LuaFunction>();
            SandyEngConfig.luaInit = false;
        }

        public static void ResetRegistry()
        {
            SetStatic(typeof(ResManager), "_inited", false);
            SetStatic(typeof(SandySceneEnum), "inited", false);
            ((IDictionary)GetStatic(typeof(ResManager), "sceneDict")).Clear();
            ((IList)GetStatic(typeof(ResManager), "currShowScenes")).Clear();
            ((IList)GetStatic(typeof(ResManager), "noDelScenes")).Clear();
            ResManager.resAssets.Clear();
            ResManager.resouce_lists.Clear();
            ResManager.resoucesab = null;
            ResManager.loaderUnload_enabled = true;
            ResManager.laterDisposeResBool = false;
            ((IDictionary)GetStatic(typeof(ResLoadScene), "scenes")).Clear();
            ((IDictionary)GetStatic(typeof(ResLoadScene), "resDict")).Clear();
            ((IDictionary)GetStatic(typeof(ResLoadQueue), "loadModes")).Clear();
            ((IList)GetStatic(typeof(ResLoadQueue), "waitItems")).Clear();
            ((IList)GetStatic(typeof(ResLoadQueue), "loadItems")).Clear();
            ((IList)GetStatic(typeof(AssetBundleLoadQueue), "loaders")).Clear();
            ((IList)GetStatic(typeof(AssetBundleLoadQueue), "calls")).Clear();
            SetStatic(typeof(AssetBundleLoadQueue), "frameId", 0);
            AssetBundleLoadQueue.immCall = false;
            ((IDictionary)GetStatic(typeof(BundleGroupLoaderTask), "loaders")).Clear();
            SandyLoader.objFromAB_map.Clear();
        }
    }
}
