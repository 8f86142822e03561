// Stand-in of Unity's SceneManagement (SceneManager, Scene, LoadSceneMode): scenes are built by callbacks the host
// registers; a load destroys the objects not kept by DontDestroyOnLoad, then calls the builder.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }
    public enum UnloadSceneOptions { None = 0, UnloadAllEmbeddedSceneObjects = 1 }

    public struct Scene : IEquatable<Scene>
    {
        internal int m_Handle;
        internal Scene(int handle) { m_Handle = handle; }
        public int handle => m_Handle;
        public string name => SceneManager.NameOf(m_Handle);
        public string path => name.Length == 0 ? "" : "Assets/Scenes/" + name + ".unity";
        public int buildIndex => SceneManager.BuildIndexOf(m_Handle);
        public bool isLoaded => m_Handle != 0 && SceneManager.IsLoadedHandle(m_Handle);
        public bool isDirty => false;
        public int rootCount => GetRootGameObjects().Length;
        public bool IsValid() => m_Handle != 0;
        public GameObject[] GetRootGameObjects() => SceneManager.RootsOf(m_Handle).ToArray();
        public void GetRootGameObjects(List<GameObject> rootGameObjects) { rootGameObjects.Clear(); rootGameObjects.AddRange(SceneManager.RootsOf(m_Handle)); }
        public static bool operator ==(Scene lhs, Scene rhs) => lhs.m_Handle == rhs.m_Handle;
        public static bool operator !=(Scene lhs, Scene rhs) => lhs.m_Handle != rhs.m_Handle;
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

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        internal static void Reset()
        {
            s_Names.Clear(); s_Builders.Clear(); s_Pending.Clear(); s_ActiveHandle = 0;
            sceneLoaded = null; sceneUnloaded = null; activeSceneChanged = null;
        }

        internal static void Register(string name, Action build)
        {
            if (!s_Builders.ContainsKey(name)) s_Names.Add(name);
            s_Builders[name] = build;
        }
        internal static bool IsRegistered(string name) => name != null && s_Builders.ContainsKey(name);
        internal static string NameOf(int handle) => handle > 0 && handle <= s_Names.Count ? s_Names[handle - 1] : handle == DontDestroyHandle ? "DontDestroyOnLoad" : "";
        internal static int BuildIndexOf(int handle) => handle > 0 ? handle - 1 : -1;
        internal static bool IsLoadedHandle(int handle) => handle == s_ActiveHandle || handle == DontDestroyHandle;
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

        public static int sceneCount => 1;
        public static int sceneCountInBuildSettings => s_Names.Count;
        public static Scene GetActiveScene() => new Scene(s_ActiveHandle == 0 ? int.MaxValue : s_ActiveHandle);
        public static bool SetActiveScene(Scene scene) => scene.m_Handle == s_ActiveHandle;
        public static Scene GetSceneAt(int index) => GetActiveScene();
        public static Scene GetSceneByName(string name)
        {
            int i = s_Names.IndexOf(name);
            return i >= 0 && i + 1 == s_ActiveHandle ? new Scene(i + 1) : new Scene(0);
        }
        public static Scene GetSceneByBuildIndex(int buildIndex) => buildIndex >= 0 && buildIndex + 1 == s_ActiveHandle ? new Scene(s_ActiveHandle) : new Scene(0);

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (!Check(sceneName)) return;
            s_Pending.Add(new Pending { name = sceneName, mode = mode });
        }
        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => LoadScene(ByIndex(sceneBuildIndex), mode);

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

        public static AsyncOperation UnloadSceneAsync(string sceneName) { var op = new AsyncOperation(); op.SetDone(); return op; }
        public static AsyncOperation UnloadSceneAsync(Scene scene) { var op = new AsyncOperation(); op.SetDone(); return op; }
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) { var op = new AsyncOperation(); op.SetDone(); return op; }
        [Obsolete] public static bool UnloadScene(string sceneName) => false;
        public static void MoveGameObjectToScene(GameObject go, Scene scene) { }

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
            var old = GetActiveScene();
            if (mode == LoadSceneMode.Single)
            {
                foreach (var t in Engine.s_Roots.ToArray())
                    if (!t.m_Destroyed && !t.m_GameObject.m_DontDestroy) Engine.DestroyNow(t.m_GameObject);
                sceneUnloaded?.Invoke(old);
                s_ActiveHandle = s_Names.IndexOf(name) + 1;
                Time.s_LevelLoadTime = Time.s_Time;
            }
            try { s_Builders[name]?.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
            var scene = new Scene(s_Names.IndexOf(name) + 1);
            sceneLoaded?.Invoke(scene, mode);
            if (mode == LoadSceneMode.Single) activeSceneChanged?.Invoke(old, scene);
        }
    }
}
