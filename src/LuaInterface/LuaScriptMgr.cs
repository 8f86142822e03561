using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaInterface
{
    /// <summary>
    /// Owns the one Lua state of the game. The state is made on first need (getLuaStateNew, also
    /// from the worker threads that compile chunks into it before Lua starts), then Init or InitNew
    /// starts it and registers the binding classes; SandyLuaInit installs its require and calls
    /// loadLuas, from which C# may call Lua (SandyEngConfig.luaInit).
    /// C# reaches Lua functions by dotted global name ("Table.fun"); found functions are kept until
    /// their domain (first name part) is disposed.
    /// </summary>
    public class LuaScriptMgr
    {
        private static LuaScriptMgr _instance;

        /// <summary>
        /// Never null: the manager exists before any state does, so Dispose paths can always hand
        /// objects to collectObject.
        /// </summary>
        public static LuaScriptMgr Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LuaScriptMgr();
                }
                return _instance;
            }
        }

        private LuaState lua;
        private bool started = false;
        private readonly object stateLock = new object();
        private Dictionary<string, LuaFunction> funcs = new Dictionary<string, LuaFunction>();
        private List<DelayDisposeObj> delayDisposes = new List<DelayDisposeObj>();

        public LuaScriptMgr()
        {
        }

        /// <summary>
        /// The state, made if there is none yet. UnzipToCacheNew and UnBytesThread compile chunks
        /// into it on worker threads before InitNew runs on the main thread; the chunks are then run
        /// by the require of the same state.
        /// </summary>
        public LuaState getLuaStateNew()
        {
            lock (stateLock)
            {
                if (lua == null)
                {
                    lua = new LuaState();
                }
                return lua;
            }
        }

        /// <summary>
        /// Starts the state for the old loader (sources kept as bytes in SandyLuaInit.luacache).
        /// </summary>
        public void Init()
        {
            getLuaStateNew();
            startState();
        }

        /// <summary>
        /// Starts the state for the new loader: the one that already holds the chunks compiled by
        /// getLuaStateNew's users (SandyLuaInit.luacacheNew).
        /// </summary>
        public void InitNew()
        {
            getLuaStateNew();
            startState();
        }

        /// <summary>
        /// Runs once: starts the state, opens the delegate factories and registers the binding
        /// classes. The stock require also finds scripts under Assets/Lua (ToLua's LuaConst.luaDir),
        /// which serves the builds that skip lua.zip.
        /// </summary>
        private void startState()
        {
            if (started)
            {
                return;
            }
            started = true;
            float st = Time.realtimeSinceStartup;
            lua.Start();
            DelegateFactory.Init();
            lua.AddSearchPath(Application.dataPath + "/Lua");
            bind(lua);
            SandyDebug.Log("LuaScriptMgr start", Time.realtimeSinceStartup - st);
        }

        /// <summary>
        /// The binding classes present in the project, in the module layout of LuaBinder: the
        /// game's classes global, DOTweenAnimation under DG.Tweening, AnimatorControllerParameter
        /// under UnityEngine. The other classes LuaBinder lists have no binding class here.
        /// </summary>
        private static void bind(LuaState L)
        {
            L.BeginModule(null);
            ToolUtilsWrap.Register(L);
            SandyIOWrap.Register(L);
            RalreLinMonoBehaviourWrap.Register(L);
            SandySocketSendDataProxyWrap.Register(L);
            RalreLinComponentWrap.Register(L);
            SandyTweenBaseWrap.Register(L);
            SandyDOTweenMoveWrap.Register(L);
            SandyDOTweenQueueWrap.Register(L);
            SandyDOTweenRotationWrap.Register(L);
            SandyDOTweenScaleWrap.Register(L);
            SandyDOTweenShakeWrap.Register(L);
            SandyDOTweenTextWrap.Register(L);
            SandyDOTweenPathWrap.Register(L);
            SandyDOTweenBezier2DWrap.Register(L);
            CompGroupWrap.Register(L);
            VersionListVOWrap.Register(L);
            StringUtilsWrap.Register(L);
            UIAtlasWrap.Register(L);
            UGUIstatisticsWrap.Register(L);
            ResLoadSceneWrap.Register(L);
            UGUIstatisticsItem2Wrap.Register(L);
            BundleGroupLoaderWrap.Register(L);
            DownloadFileProxyWrap.Register(L);
            GCWrap.Register(L);
            BundleGroupLoaderTaskWrap.Register(L);
            DisposeDataWrap.Register(L);
            SandyDOTweenBaseWrap.Register(L);
            SandyManaBaseWrap.Register(L);
            L.BeginModule("DG");
            L.BeginModule("Tweening");
            DG_Tweening_DOTweenAnimationWrap.Register(L);
            L.EndModule();
            L.EndModule();
            L.BeginModule("UnityEngine");
            UnityEngine_AnimatorControllerParameterWrap.Register(L);
            L.EndModule();
            L.EndModule();
        }

        /// <summary>
        /// The raw state pointer, IntPtr.Zero before Init.
        /// </summary>
        public IntPtr GetL()
        {
            if (lua == null)
            {
                return IntPtr.Zero;
            }
            return lua.L;
        }

        /// <summary>
        /// Called once require serves the game's scripts: from here on C# may call into Lua.
        /// </summary>
        public void loadLuas()
        {
            SandyDebug.Log("LuaScriptMgr loadLuas", SandyLuaInit.luacache.Count, SandyLuaInit.luacacheNew.Count);
            SandyEngConfig.luaInit = true;
        }

        /// <summary>
        /// The global function at a dotted path, or null when there is no state or no such
        /// function (callers then skip the call).
        /// </summary>
        public LuaFunction GetLuaFunction(string name)
        {
            if (lua == null || !started || string.IsNullOrEmpty(name))
            {
                return null;
            }
            LuaFunction f;
            if (funcs.TryGetValue(name, out f))
            {
                if (f != null && f.IsAlive)
                {
                    return f;
                }
                funcs.Remove(name);
            }
            f = lua.GetFunction(name, false);
            if (f != null)
            {
                funcs[name] = f;
            }
            return f;
        }

        /// <summary>
        /// Calls the function with the arguments and gives all its results; null when it is
        /// missing or raised an error (the error is logged).
        /// </summary>
        public object[] CallLuaFunction(string name, params object[] args)
        {
            LuaFunction f = GetLuaFunction(name);
            if (f == null)
            {
                return null;
            }
            try
            {
                return f.Call(args);
            }
            catch (LuaException e)
            {
                SandyDebug.LogError("CallLuaFunction", name, e.Message);
            }
            return null;
        }

        /// <summary>
        /// Like CallLuaFunction, with the first result as text (string.Empty when there is none).
        /// </summary>
        public string CallLuaFunction2(string name, params object[] args)
        {
            object[] re = CallLuaFunction(name, args);
            if (re == null || re.Length == 0 || re[0] == null)
            {
                return string.Empty;
            }
            return re[0].ToString();
        }

        /// <summary>
        /// A full Lua collection, then the objects collected more than
        /// DelayDisposeObj.delayDisposeTime seconds ago are let go. Nothing before Lua started: the
        /// state may still be taking chunks from the worker threads.
        /// </summary>
        public void LuaGC()
        {
            if (lua == null || !started)
            {
                return;
            }
            lua.LuaGC(LuaGCOptions.LUA_GCCOLLECT);
            clearDelayDispose();
        }

        /// <summary>
        /// Lets go of the functions C# holds in a domain (a scene or popup name): those whose name
        /// starts with the domain's table, such as "bag.onOpen" for "bag". Lua itself keeps its
        /// modules.
        /// </summary>
        public void disposeByDomain(string domain)
        {
            if (string.IsNullOrEmpty(domain) || funcs.Count == 0)
            {
                return;
            }
            string head = domain + ".";
            List<string> names = new List<string>();
            foreach (KeyValuePair<string, LuaFunction> kv in funcs)
            {
                if (kv.Key.StartsWith(head, StringComparison.Ordinal))
                {
                    names.Add(kv.Key);
                }
            }
            for (int i = 0; i < names.Count; i++)
            {
                LuaFunction f = funcs[names[i]];
                funcs.Remove(names[i]);
                if (f != null)
                {
                    f.Dispose();
                }
            }
        }

        /// <summary>
        /// A disposed object (SandyMonoBehaviour, RalreLinMonoBehaviour) is kept for
        /// DelayDisposeObj.delayDisposeTime seconds more, so that Lua code still holding it during
        /// that time reaches a live object; LuaGC lets it go afterwards.
        /// </summary>
        public void collectObject(object obj)
        {
            ISandyMonoCache mono = obj as ISandyMonoCache;
            if (mono == null)
            {
                return;
            }
            clearDelayDispose();
            DelayDisposeObj d = new DelayDisposeObj();
            d.mono = mono;
            int index;
            if (lua != null && started && lua.translator != null && lua.translator.Getudata(obj, out index))
            {
                d.objCollectIndex = index;
            }
            d.record();
            delayDisposes.Add(d);
        }

        /// <summary>
        /// Entries are in collection order, so the expired ones are at the front.
        /// </summary>
        private void clearDelayDispose()
        {
            float now = SandyTimeUtils.getRealTime();
            ObjectTranslator trans = lua == null ? null : lua.translator;
            while (delayDisposes.Count > 0)
            {
                if (!delayDisposes[0].ClearCachedArgs(now, trans))
                {
                    break;
                }
                delayDisposes.RemoveAt(0);
            }
        }
    }
}
