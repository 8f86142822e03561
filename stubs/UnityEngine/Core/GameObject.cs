// Stand-in of Unity's GameObject: a node of the scene graph holding components, name, tag, layer and active state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal Transform m_Transform;
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;       // a prefab asset (or a copy under construction): no messages, not found
        internal bool m_DontDestroy;
        string m_Tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            if (components != null) foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool asset)
        {
            m_Name = name ?? "";
            m_IsAsset = asset;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            Engine.RegisterRoot(this);
        }

        // Assets not in the scene: a prefab asset that gets no messages and is not found by Find.
        internal static GameObject CreateAsset(string name) => new GameObject(name, true);

        public Transform transform => m_Transform;
        public GameObject gameObject => this;
        /// <summary>
        /// Any int is stored here; Unity accepts only layers 0 to 31 and logs an error otherwise.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any non-empty string is stored as given, while Unity throws for a tag not defined in the
        /// Tag Manager.
        /// </summary>
        public string tag { get => m_Tag; set => m_Tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
        public bool isStatic { get; set; }
        /// <summary>
        /// A plain string comparison: an undefined tag just gives false, where Unity also logs an
        /// error.
        /// </summary>
        public bool CompareTag(string tag) => m_Tag == tag;

        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                return true;
            }
        }
        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed) return;
            m_ActiveSelf = value;
            Engine.RefreshTree(this);
        }

        internal bool IsAssetTree
        {
            get
            {
                Transform t = m_Transform;
                while (t.m_Parent != null) t = t.m_Parent;
                return t.m_GameObject.m_IsAsset;
            }
        }

        public SceneManagement.Scene scene => SceneManagement.SceneManager.SceneOf(this);

        // --- components ---
        public Component AddComponent(Type componentType) => Engine.AddComponent(this, componentType);
        public T AddComponent<T>() where T : Component => (T)Engine.AddComponent(this, typeof(T));
        [Obsolete] public Component AddComponent(string className)
        {
            var t = Engine.FindType(className);
            return t == null ? null : AddComponent(t);
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>()
        {
            foreach (var c in m_Components) if (!c.m_Destroyed && c is T t) return t;
            return default(T);
        }
        public Component GetComponent(string type)
        {
            foreach (var c in m_Components)
                if (!c.m_Destroyed && Engine.TypeNameMatches(c.GetType(), type)) return c;
            return null;
        }
        public Component[] GetComponents(Type type)
        {
            var r = new List<Component>();
            foreach (var c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) r.Add(c);
            return r.ToArray();
        }
        public void GetComponents(Type type, List<Component> results)
        {
            results.Clear();
            foreach (var c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) results.Add(c);
        }
        public T[] GetComponents<T>()
        {
            var r = new List<T>();
            GetComponents(r);
            return r.ToArray();
        }
        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (var c in m_Components) if (!c.m_Destroyed && c is T t) results.Add(t);
        }

        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (var t in m_Transform.Walk(includeInactive))
            {
                var c = t.m_GameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (var t in m_Transform.Walk(includeInactive))
                foreach (var c in t.m_GameObject.m_Components) if (!c.m_Destroyed && c is T r) return r;
            return default(T);
        }
        public Component[] GetComponentsInChildren(Type type) => GetComponentsInChildren(type, false);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var r = new List<Component>();
            foreach (var t in m_Transform.Walk(includeInactive))
                foreach (var c in t.m_GameObject.m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) r.Add(c);
            return r.ToArray();
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var r = new List<T>();
            GetComponentsInChildren(includeInactive, r);
            return r.ToArray();
        }
        public void GetComponentsInChildren<T>(List<T> results) => GetComponentsInChildren(false, results);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            foreach (var t in m_Transform.Walk(includeInactive))
                foreach (var c in t.m_GameObject.m_Components) if (!c.m_Destroyed && c is T r) results.Add(r);
        }
        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive)
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!includeInactive && !t.m_GameObject.activeInHierarchy) continue;
                foreach (var c in t.m_GameObject.m_Components) if (!c.m_Destroyed && c is T r) return r;
            }
            return default(T);
        }

        // --- messages ---
        public void SendMessage(string methodName) => Engine.SendMessage(this, methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => Engine.SendMessage(this, methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => Engine.SendMessage(this, methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => Engine.SendMessage(this, methodName, value, options);

        // --- finding ---
        public static GameObject Find(string name) => Engine.Find(name);
    }
}
