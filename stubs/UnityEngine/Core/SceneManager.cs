// Stand-in of Unity's SceneManagement (SceneManager, Scene, LoadSceneMode): scenes are built by callbacks the host
// registers; a load destroys the objects not kept by DontDestroyOnLoad, then calls the builder.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene : IEquatable<Scene>
    {
        internal int m_Handle;
        internal Scene(int handle) { m_Handle = handle; }
        public string name => SceneManager.NameOf(m_Handle);
        public bool IsValid() => m_Handle != 0;
        public override bool Equals(object other) => other is Scene s && s.m_Handle == m_Handle;
        public bool Equals(Scene other) => other.m_Handle == m_Handle;
        public override int GetHashCode() => m_Handle;
    }

    public class SceneManager
    {
        const int DontDestroyHandle = -1;
        static readonly List<string> s_Names = new List<string>();
        static readonly Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
        static int s_ActiveHandle;           // 0 = the first scene, which the host builds itself
        static readonly List<Pending> s_Pending = new List<Pending>();

        class Pending { public string name; public LoadSceneMode mode; public AsyncOperation op; }

        internal static void Reset()
        {
            s_Names.Clear(); s_Builders.Clear(); s_Pending.Clear(); s_ActiveHandle = 0;
        }

        internal static void Register(string name, Action build)
        {
            if (!s_Builders.ContainsKey(name)) s_Names.Add(name);
            s_Builders[name] = build;
        }
        internal static bool IsRegistered(string name) => name != null && s_Builders.ContainsKey(name);
        internal static string NameOf(int handle) => handle > 0 && handle <= s_Names.Count ? s_Names[handle - 1] : handle == DontDestroyHandle ? "DontDestroyOnLoad" : "";
        internal static IEnumerable<GameObject> RootsOf(int handle)
        {
            foreach (var t in Engine.s_Roots)
                if (!t.m_Destroyed && (t.m_GameObject.m_DontDestroy ? DontDestroyHandle : s_ActiveHandle) == handle) yield return t.m_GameObject;
        }
        internal static Scene SceneOf(GameObject go)
        {
            if (go.IsAssetTree) return new Scene(0);
            var root = go.transform.root.gameObject;
            return new Scene(root.m_DontDestroy ? DontDestroyHandle : (s_ActiveHandle == 0 ? int.MaxValue : s_ActiveHandle));
        }
        public static Scene GetActiveScene() => new Scene(s_ActiveHandle == 0 ? int.MaxValue : s_ActiveHandle);

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!Check(sceneName)) return null;
            var op = new AsyncOperation();
            s_Pending.Add(new Pending { name = sceneName, mode = mode, op = op });
            return op;
        }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(ByIndex(sceneBuildIndex), LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) => LoadSceneAsync(ByIndex(sceneBuildIndex), mode);

        static string ByIndex(int i) => i >= 0 && i < s_Names.Count ? s_Names[i] : "#" + i;
        static bool Check(string name)
        {
            if (IsRegistered(name)) return true;
            Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            return false;
        }

        // called by Host.Frame at the start of a frame: synchronous loads happen now, async ones go on
        internal static void Process()
        {
            if (s_Pending.Count == 0) return;
            foreach (var p in s_Pending.ToArray())
            {
                if (p.op != null)
                {
                    // Each Process call raises progress by 0.45, up to 0.9. The load runs only on
                    // a later call, once progress is at 0.9 and activation is allowed. In Unity,
                    // progress follows the actual loading work rather than a fixed step per call.
                    if (p.op.m_Progress < 0.9f) { p.op.SetProgress(Math.Min(0.9f, p.op.m_Progress + 0.45f)); continue; }
                    if (!p.op.allowSceneActivation) continue;
                }
                s_Pending.Remove(p);
                DoLoad(p.name, p.mode);
                p.op?.SetDone();
            }
        }

        internal static void DoLoad(string name, LoadSceneMode mode)
        {
            // An additive load keeps the active handle, so RootsOf and SceneOf count the objects
            // its builder makes as part of the active scene. In Unity, an additively loaded scene
            // is a separate scene.
            if (mode == LoadSceneMode.Single)
            {
                foreach (var t in Engine.s_Roots.ToArray())
                    if (!t.m_Destroyed && !t.m_GameObject.m_DontDestroy) Engine.DestroyNow(t.m_GameObject);
                s_ActiveHandle = s_Names.IndexOf(name) + 1;
                Time.s_LevelLoadTime = Time.s_Time;
            }
            try { s_Builders[name]?.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
