// Stand-in of the Unity engine's own machinery (not a Unity type): the scene registry, the message cycle of
// behaviours found by reflection, coroutines, Invoke, SendMessage, Instantiate and Destroy. Host.Frame drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<Transform> s_Roots = new List<Transform>();
        internal static readonly List<Transform> s_AssetRoots = new List<Transform>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<Object> s_PendingDestroy = new List<Object>();
        static readonly List<KeyValuePair<Object, float>> s_TimedDestroy = new List<KeyValuePair<Object, float>>();
        static readonly HashSet<Object> s_Dying = new HashSet<Object>(ReferenceEqualityComparer.Instance);
        internal static long s_Step;

        internal enum Phase { Fixed, AfterUpdate, EndOfFrame }

        class InvokeEntry
        {
            public MonoBehaviour owner;
            public string name;
            public float time;
            public float rate;
            public bool done;
        }

        // ---------------------------------------------------------------- registry
        internal static void RegisterRoot(GameObject go)
        {
            (go.m_IsAsset ? s_AssetRoots : s_Roots).Add(go.m_Transform);
        }

        internal static List<Transform> SiblingList(Transform t)
        {
            if (t.m_Parent != null) return t.m_Parent.m_Children;
            return t.m_GameObject.m_IsAsset ? s_AssetRoots : s_Roots;
        }

        // live (scene, not asset, not destroyed) game objects in hierarchy order
        internal static IEnumerable<GameObject> LiveGameObjects(bool includeInactive)
        {
            foreach (var root in s_Roots.ToArray())
            {
                if (root.m_Destroyed) continue;
                foreach (var t in root.Walk(includeInactive)) yield return t.m_GameObject;
            }
        }

        internal static void Clear()
        {
            foreach (var r in s_Roots.ToArray()) DestroyNow(r.m_GameObject);
            foreach (var r in s_AssetRoots.ToArray()) DestroyNow(r.m_GameObject);
            s_Roots.Clear(); s_AssetRoots.Clear(); s_Behaviours.Clear(); s_Coroutines.Clear(); s_Invokes.Clear();
            s_PendingDestroy.Clear(); s_TimedDestroy.Clear(); s_Dying.Clear();
        }

        // ---------------------------------------------------------------- types and methods
        static readonly Dictionary<string, Type> s_TypeCache = new Dictionary<string, Type>();
        internal static Type FindType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            lock (s_TypeCache)
            {
                if (s_TypeCache.TryGetValue(name, out var cached)) return cached;
                Type found = null;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                    foreach (var t in types)
                        if (t.FullName == name || t.Name == name) { found = t; break; }
                    if (found != null) break;
                }
                s_TypeCache[name] = found;
                return found;
            }
        }
        internal static bool TypeNameMatches(Type t, string name)
        {
            for (; t != null; t = t.BaseType) if (t.Name == name || t.FullName == name) return true;
            return false;
        }

        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name)
        {
            lock (s_Methods)
            {
                if (s_Methods.TryGetValue((type, name), out var mi)) return mi;
                mi = null;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component)
                     && t != typeof(ScriptableObject) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                {
                    MethodInfo best = null;
                    foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name != name || m.IsGenericMethodDefinition) continue;
                        int n = m.GetParameters().Length;
                        if (n > 1) continue;
                        if (best == null || n < best.GetParameters().Length) best = m;
                    }
                    if (best != null) { mi = best; break; }
                }
                s_Methods[(type, name)] = mi;
                return mi;
            }
        }

        // calls a message on target; returns false when it has no such method
        internal static bool CallMessage(Object target, string name) => CallMessage(target, name, null, out _);
        internal static bool CallMessage(Object target, string name, object arg) => CallMessage(target, name, arg, out _);
        // a message of the frame cycle (Awake, Start, Update...): only a method without parameters answers it
        internal static bool CallLifecycle(Object target, string name)
        {
            var mi = FindMethod(target.GetType(), name);
            if (mi == null || mi.GetParameters().Length != 0) return false;
            return CallMessage(target, name, null, out _);
        }
        internal static bool CallMessage(Object target, string name, object arg, out object result)
        {
            result = null;
            var mi = FindMethod(target.GetType(), name);
            if (mi == null) return false;
            object[] args = null;
            var ps = mi.GetParameters();
            if (ps.Length == 1)
            {
                object a = arg;
                if (a == null && ps[0].ParameterType.IsValueType) a = Activator.CreateInstance(ps[0].ParameterType);
                args = new[] { a };
            }
            try { result = mi.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, target); }
            catch (ArgumentException e) { Debug.LogException(e, target); }
            if (result is IEnumerator en && target is MonoBehaviour mb && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
                StartCoroutine(mb, en, null);
            return true;
        }

        internal static IEnumerator CallForEnumerator(MonoBehaviour b, string methodName, object value)
        {
            var mi = FindMethod(b.GetType(), methodName);
            if (mi == null || !typeof(IEnumerator).IsAssignableFrom(mi.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = mi.GetParameters().Length == 1 ? new[] { value } : null;
            try { return (IEnumerator)mi.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, b); return null; }
        }

        // ---------------------------------------------------------------- message cycle
        internal static void RefreshTree(GameObject go)
        {
            if (go.m_Destroyed || go.IsAssetTree) return;
            foreach (var t in go.m_Transform.Walk(true).ToList())
                foreach (var c in t.m_GameObject.m_Components.ToArray())
                    if (c is Behaviour b) UpdateState(b);
        }

        internal static void UpdateState(Behaviour b)
        {
            if (b.m_Destroyed || b.m_GameObject == null || s_Dying.Contains(b)) return;
            var go = b.m_GameObject;
            if (go.IsAssetTree) return;
            var mb = b as MonoBehaviour;
            if (!go.activeInHierarchy)
            {
                if (b.m_EnabledActive) { b.m_EnabledActive = false; if (mb != null) CallLifecycle(mb, "OnDisable"); }
                if (mb != null) StopAllCoroutines(mb);
                return;
            }
            if (!b.m_Awoken)
            {
                b.m_Awoken = true;
                if (mb != null) CallLifecycle(mb, "Awake");
                if (b.m_Destroyed) return;
            }
            bool should = b.m_Enabled && go.activeInHierarchy;
            if (should && !b.m_EnabledActive) { b.m_EnabledActive = true; if (mb != null) CallLifecycle(mb, "OnEnable"); }
            else if (!should && b.m_EnabledActive) { b.m_EnabledActive = false; if (mb != null) CallLifecycle(mb, "OnDisable"); }
        }

        static bool Live(MonoBehaviour b) => !b.m_Destroyed && b.m_EnabledActive;

        internal static void RunStarts()
        {
            s_Step++;
            foreach (var b in s_Behaviours.ToArray())
                if (Live(b) && !b.m_Started) { b.m_Started = true; CallLifecycle(b, "Start"); }
        }

        internal static void RunMessage(string name)
        {
            s_Step++;
            foreach (var b in s_Behaviours.ToArray())
                if (Live(b) && b.m_Started && FindMethod(b.GetType(), name) != null) CallLifecycle(b, name);
        }

        // sends name(arg) to every live behaviour (application messages)
        internal static void Broadcast(string name, object arg)
        {
            foreach (var b in s_Behaviours.ToArray())
                if (!b.m_Destroyed && b.m_Awoken && FindMethod(b.GetType(), name) != null) CallMessage(b, name, arg);
        }

        internal static void Compact()
        {
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_Coroutines.RemoveAll(c => c.m_Done);
            s_Invokes.RemoveAll(i => i.done);
        }

        // ---------------------------------------------------------------- adding components
        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null) { Debug.LogError("AddComponent asking for invalid type"); return null; }
            if (go.m_Destroyed) return null;
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface || type.ContainsGenericParameters)
            {
                Debug.LogError("AddComponent asking for invalid type '" + type.Name + "'");
                return null;
            }
            if (type == typeof(Transform)) return go.m_Transform;
            if (type == typeof(RectTransform)) return ToRectTransform(go);
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && !req.IsAbstract && go.GetComponent(req) == null) AddComponent(go, req);
            var c = CreateComponent(go, type);
            if (c is Behaviour b && !go.IsAssetTree) UpdateState(b);
            return c;
        }

        internal static Component CreateComponent(GameObject go, Type type)
        {
            var c = (Component)RuntimeHelpers.GetUninitializedObject(type);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            if (c is MonoBehaviour mb) s_Behaviours.Add(mb);
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try { ctor?.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, c); }
            if (c.m_GameObject == null) c.m_GameObject = go;
            return c;
        }

        internal static RectTransform ToRectTransform(GameObject go)
        {
            if (go.m_Transform is RectTransform rt0) return rt0;
            var old = go.m_Transform;
            var rt = new RectTransform();
            rt.m_GameObject = go;
            var list = SiblingList(old);
            int i = list.IndexOf(old);
            if (i >= 0) list[i] = rt;
            rt.m_Parent = old.m_Parent;
            rt.m_Children.AddRange(old.m_Children);
            foreach (var ch in rt.m_Children) ch.m_Parent = rt;
            rt.m_LocalRotation = old.m_LocalRotation;
            rt.m_LocalScale = old.m_LocalScale;
            rt.SetLocalPosition(old.m_LocalPosition);
            go.m_Components[0] = rt;
            go.m_Transform = rt;
            old.m_Children.Clear();
            old.m_Destroyed = true;
            return rt;
        }

        // ---------------------------------------------------------------- hierarchy
        internal static void SetParent(Transform t, Transform p, bool worldPositionStays)
        {
            if (t.m_Destroyed) return;
            if (p != null && p.m_Destroyed) p = null;
            if (ReferenceEquals(t.m_Parent, p)) return;
            if (p != null && p.IsChildOf(t))
            {
                Debug.LogError("Can't set the parent of '" + t.name + "' to one of its children");
                return;
            }
            Vector3 wp = t.position, ws = t.lossyScale;
            Quaternion wr = t.rotation;
            SiblingList(t).Remove(t);
            t.m_Parent = p;
            SiblingList(t).Add(t);
            if (worldPositionStays)
            {
                t.position = wp;
                t.rotation = wr;
                Vector3 ps = p != null ? p.lossyScale : Vector3.one;
                t.localScale = new Vector3(ps.x != 0 ? ws.x / ps.x : ws.x, ps.y != 0 ? ws.y / ps.y : ws.y, ps.z != 0 ? ws.z / ps.z : ws.z);
            }
            t.hasChanged = true;
            RefreshTree(t.m_GameObject);
        }

        internal static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool absolute = name[0] == '/';
            var parts = name.Split('/').Where(s => s.Length > 0).ToArray();
            if (parts.Length == 0) return null;
            // A path is walked down from its first object as Transform.Find does: only that object
            // must be active, the ones below it may be inactive.
            foreach (var go in LiveGameObjects(parts.Length > 1))
            {
                if (go.m_Name != parts[parts.Length - 1]) continue;
                Transform t = go.m_Transform;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--)
                {
                    t = t.m_Parent;
                    ok = t != null && t.m_GameObject.m_Name == parts[i];
                }
                if (ok && absolute && t.m_Parent != null) ok = false;
                if (ok && parts.Length > 1 && !t.m_GameObject.activeInHierarchy) ok = false;
                if (ok) return go;
            }
            return null;
        }

        internal static List<Object> FindObjectsOfType(Type type, bool firstOnly)
        {
            var r = new List<Object>();
            if (type == null) return r;
            foreach (var go in LiveGameObjects(false))
            {
                if (type.IsInstanceOfType(go)) r.Add(go);
                else foreach (var c in go.m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) r.Add(c);
                if (firstOnly && r.Count > 0) break;
            }
            return r;
        }

        // ---------------------------------------------------------------- messages by name
        static bool SendTo(GameObject go, string methodName, object value)
        {
            bool found = false;
            foreach (var c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed && FindMethod(mb.GetType(), methodName) != null)
                {
                    found = true;
                    CallMessage(mb, methodName, value);
                }
            return found;
        }
        internal static void SendMessage(GameObject go, string methodName, object value, SendMessageOptions options)
        {
            if (go.m_Destroyed) return;
            if (!SendTo(go, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---------------------------------------------------------------- coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine, string methodName)
        {
            if (routine == null) { Debug.LogError("Coroutine couldn't be started: routine is null"); return null; }
            if (b.m_Destroyed || b.m_GameObject == null || b.m_GameObject.IsAssetTree || !b.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = b, m_Routine = routine, m_MethodName = methodName };
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            if (co.m_Done || co.m_Running) return;
            co.m_Running = true;
            try
            {
                while (true)
                {
                    if (co.m_Done) return;
                    if (co.m_Stack.Count == 0) { co.m_Done = true; return; }
                    var top = co.m_Stack.Peek();
                    bool moved;
                    try { moved = top.MoveNext(); }
                    catch (Exception e) { Debug.LogException(e, co.m_Owner); co.m_Done = true; return; }
                    if (co.m_Done) return;
                    if (!moved) { co.m_Stack.Pop(); continue; }
                    object cur = top.Current;
                    if (cur is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
                    co.m_Wait = cur;
                    co.m_YieldFrame = Time.frameCount;
                    co.m_YieldStep = s_Step;
                    if (cur is WaitForSeconds w) co.m_WaitUntil = Time.time + w.m_Seconds;
                    return;
                }
            }
            finally { co.m_Running = false; }
        }

        static bool Ready(Coroutine co, Phase phase)
        {
            switch (co.m_Wait)
            {
                case WaitForEndOfFrame _: return phase == Phase.EndOfFrame && co.m_YieldStep < s_Step;
                case WaitForFixedUpdate _: return phase == Phase.Fixed && co.m_YieldStep < s_Step;
                case WaitForSeconds _: return phase == Phase.AfterUpdate && Time.frameCount > co.m_YieldFrame && Time.time >= co.m_WaitUntil;
                case Coroutine other: return other.m_Done && co.m_YieldStep < s_Step;
                case AsyncOperation op: return phase == Phase.AfterUpdate && op.isDone;
                default: return phase == Phase.AfterUpdate && Time.frameCount > co.m_YieldFrame;
            }
        }

        internal static void RunCoroutines(Phase phase)
        {
            s_Step++;
            foreach (var co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                if (co.m_Owner == null || co.m_Owner.m_Destroyed) { co.m_Done = true; continue; }
                if (Ready(co, phase)) Step(co);
            }
        }

        internal static void StopCoroutine(MonoBehaviour b, IEnumerator routine)
        {
            if (routine == null) return;
            foreach (var co in s_Coroutines) if (ReferenceEquals(co.m_Owner, b) && ReferenceEquals(co.m_Routine, routine)) co.m_Done = true;
        }
        internal static void StopCoroutine(MonoBehaviour b, Coroutine routine)
        {
            if (routine != null) routine.m_Done = true;
        }
        internal static void StopCoroutine(MonoBehaviour b, string methodName)
        {
            foreach (var co in s_Coroutines) if (ReferenceEquals(co.m_Owner, b) && co.m_MethodName == methodName) co.m_Done = true;
        }
        internal static void StopAllCoroutines(MonoBehaviour b)
        {
            foreach (var co in s_Coroutines) if (ReferenceEquals(co.m_Owner, b)) co.m_Done = true;
        }

        // ---------------------------------------------------------------- Invoke
        internal static void Invoke(MonoBehaviour b, string methodName, float time, float repeatRate)
        {
            s_Invokes.Add(new InvokeEntry { owner = b, name = methodName, time = Time.time + time, rate = repeatRate });
        }
        internal static void CancelInvoke(MonoBehaviour b, string methodName)
        {
            foreach (var e in s_Invokes) if (ReferenceEquals(e.owner, b) && (methodName == null || e.name == methodName)) e.done = true;
        }
        internal static bool IsInvoking(MonoBehaviour b, string methodName)
        {
            return s_Invokes.Exists(e => !e.done && ReferenceEquals(e.owner, b) && e.name == methodName);
        }
        internal static void RunInvokes()
        {
            foreach (var e in s_Invokes.ToArray())
            {
                if (e.done) continue;
                if (e.owner.m_Destroyed) { e.done = true; continue; }
                if (Time.time < e.time) continue;
                if (e.rate > 0f) e.time += e.rate; else e.done = true;
                if (!CallMessage(e.owner, e.name))
                    Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.name + " couldn't be called.");
            }
        }

        // ---------------------------------------------------------------- destroy
        internal static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
            if (obj is Transform tr && !(tr.m_GameObject is null) && ReferenceEquals(tr.m_GameObject.m_Transform, tr))
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the game object instead.");
                return;
            }
            if (t > 0f) s_TimedDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            else if (!s_PendingDestroy.Contains(obj)) s_PendingDestroy.Add(obj);
        }

        internal static void RunDestroys()
        {
            s_Step++;
            for (int guard = 0; guard < 100 && s_PendingDestroy.Count > 0; guard++)
            {
                var batch = s_PendingDestroy.ToArray();
                s_PendingDestroy.Clear();
                foreach (var o in batch) DestroyNow(o);
            }
            if (s_TimedDestroy.Count > 0)
            {
                var due = s_TimedDestroy.Where(kv => Time.time >= kv.Value).ToList();
                s_TimedDestroy.RemoveAll(kv => Time.time >= kv.Value);
                foreach (var kv in due) DestroyNow(kv.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.m_Destroyed || s_Dying.Contains(obj)) return;
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Transform tr && tr.m_GameObject != null && ReferenceEquals(tr.m_GameObject.m_Transform, tr))
                Debug.LogError("Destroying the transform component is not permitted. Destroy the game object instead.");
            else if (obj is Component c) DestroyComponent(c);
            else obj.m_Destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            bool live = !go.IsAssetTree;
            var nodes = go.m_Transform.Walk(true).Select(t => t.m_GameObject).ToList();
            foreach (var n in nodes) s_Dying.Add(n);
            try
            {
                if (live)
                {
                    foreach (var n in nodes)
                        foreach (var c in n.m_Components.ToArray())
                            if (c is Behaviour b && b.m_EnabledActive && !b.m_Destroyed)
                            {
                                b.m_EnabledActive = false;
                                if (b is MonoBehaviour mb) CallLifecycle(mb, "OnDisable");
                            }
                    foreach (var n in nodes)
                        foreach (var c in n.m_Components.ToArray())
                            if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed) CallLifecycle(mb, "OnDestroy");
                }
                var t0 = go.m_Transform;
                SiblingList(t0).Remove(t0);
                t0.m_Parent = null;
                foreach (var n in nodes)
                {
                    foreach (var c in n.m_Components)
                    {
                        if (c is MonoBehaviour mb) { StopAllCoroutines(mb); CancelInvoke(mb, null); }
                        c.m_Destroyed = true;
                    }
                    n.m_Destroyed = true;
                }
            }
            finally { foreach (var n in nodes) s_Dying.Remove(n); }
        }

        static void DestroyComponent(Component c)
        {
            s_Dying.Add(c);
            try
            {
                var go = c.m_GameObject;
                bool live = go != null && !go.IsAssetTree;
                if (live && c is Behaviour b && b.m_EnabledActive)
                {
                    b.m_EnabledActive = false;
                    if (b is MonoBehaviour mb0) CallLifecycle(mb0, "OnDisable");
                }
                if (live && c is MonoBehaviour mb && mb.m_Awoken) CallLifecycle(mb, "OnDestroy");
                if (c is MonoBehaviour m) { StopAllCoroutines(m); CancelInvoke(m, null); }
                go?.m_Components.Remove(c);
                c.m_Destroyed = true;
            }
            finally { s_Dying.Remove(c); }
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.m_GameObject;
            if (go == null || go.m_Destroyed) return;
            if (go.m_Transform.m_Parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            // Unity also moves a root object marked this way into its own DontDestroyOnLoad scene;
            // this stub only sets the flag, and the object stays in s_Roots, so LiveGameObjects,
            // Find and FindObjectsOfType keep walking it as an ordinary scene root.
            go.m_DontDestroy = true;
        }

        // ---------------------------------------------------------------- Instantiate
        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, bool setPosRot, Vector3 pos, Quaternion rot)
        {
            if (ReferenceEquals(original, null) || original.m_Destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.m_GameObject;
            if (srcGo == null)
            {
                var o = original.InstantiateCopy();
                o.m_Name = original.m_Name + "(Clone)";
                return o;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            Transform st = srcGo.m_Transform;
            Vector3 srcWorldPos = st.position, srcWorldScale = st.lossyScale;
            Quaternion srcWorldRot = st.rotation;

            GameObject copy = CopyNode(srcGo, null, map, pairs);
            copy.m_Name = srcGo.m_Name + "(Clone)";
            foreach (var kv in pairs) CopyFields(kv.Key, kv.Value, map);

            // under construction the copy was an unregistered asset root; now it joins the scene
            copy.m_IsAsset = false;
            Transform ct = copy.m_Transform;
            if (parent != null && !parent.m_Destroyed)
            {
                ct.m_Parent = parent;
                parent.m_Children.Add(ct);
            }
            else s_Roots.Add(ct);
            if (setPosRot) { ct.position = pos; ct.rotation = rot; }
            else if (worldSpace && parent != null)
            {
                ct.position = srcWorldPos;
                ct.rotation = srcWorldRot;
                Vector3 ps = parent.lossyScale;
                ct.localScale = new Vector3(ps.x != 0 ? srcWorldScale.x / ps.x : 0, ps.y != 0 ? srcWorldScale.y / ps.y : 0, ps.z != 0 ? srcWorldScale.z / ps.z : 0);
            }
            RefreshTree(copy);
            return original is GameObject ? copy : map[original];
        }

        internal static Object CopyPlainObject(Object original)
        {
            if (!(original is ScriptableObject)) return original.ShallowClone();
            Type type = original.GetType();
            var copy = (Object)RuntimeHelpers.GetUninitializedObject(type);
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try { ctor?.Invoke(copy, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            CopyFields(original, copy, new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance));
            return copy;
        }

        static GameObject CopyNode(GameObject src, GameObject parentCopy, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = new GameObject(src.m_Name, true);
            s_AssetRoots.Remove(go.m_Transform);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.layer = src.layer;
            go.tag = src.tag;
            go.isStatic = src.isStatic;
            go.hideFlags = src.hideFlags;
            map[src] = go;
            if (parentCopy != null)
            {
                go.m_Transform.m_Parent = parentCopy.m_Transform;
                parentCopy.m_Transform.m_Children.Add(go.m_Transform);
            }
            if (src.m_Transform is RectTransform srt) ToRectTransform(go).CopyRectFrom(srt);
            var t = go.m_Transform;
            t.m_LocalPosition = src.m_Transform.m_LocalPosition;
            t.m_LocalRotation = src.m_Transform.m_LocalRotation;
            t.m_LocalScale = src.m_Transform.m_LocalScale;
            map[src.m_Transform] = t;
            foreach (var c in src.m_Components.ToArray())
            {
                if (c is Transform || c.m_Destroyed) continue;
                var nc = CreateComponent(go, c.GetType());
                if (c is Behaviour b) ((Behaviour)nc).m_Enabled = b.m_Enabled;
                nc.hideFlags = c.hideFlags;
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            foreach (var ch in src.m_Transform.m_Children.ToArray())
                if (!ch.m_Destroyed) CopyNode(ch.m_GameObject, go, map, pairs);
            return go;
        }

        static readonly HashSet<string> s_StandInAssemblies = new HashSet<string> { "UnityEngine", "DOTween", "Plugins", "ToLua" };
        static bool IsStandIn(Type t) => s_StandInAssemblies.Contains(t.Assembly.GetName().Name);
        static bool IsCoreBase(Type t) =>
            t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) ||
            t == typeof(Transform) || t == typeof(RectTransform) || t == typeof(ScriptableObject) || t == typeof(object);

        static readonly object Skip = new object();

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
        {
            for (Type t = src.GetType(); t != null && !IsCoreBase(t); t = t.BaseType)
            {
                bool standIn = IsStandIn(t);
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!standIn && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    if (f.IsDefined(typeof(CompilerGeneratedAttribute), false) && !standIn) continue;
                    object v = CopyValue(f.GetValue(src), map, depth);
                    if (ReferenceEquals(v, Skip)) continue;
                    try { f.SetValue(dst, v); } catch (ArgumentException) { }
                }
            }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            // A null field value stays null in the copy. Unity's serializer does not keep null for
            // a field of a custom serializable class: that field comes back holding a new
            // instance.
            if (v == null) return null;
            if (v is Object uo) return map.TryGetValue(uo, out var m) ? m : uo;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return v;
            if (t.IsValueType) return v;
            if (v is Delegate) return Skip;
            // Nesting is cut off once depth passes 6. The field then keeps whatever the copy's
            // constructor gave it, or stays unset if no constructor ran. Unity's serializer stops
            // at a depth of 10 instead. Each array, list and nested serializable object adds one
            // level here.
            if (depth > 6) return Skip;
            // Arrays and lists are copied element by element, including arrays of arrays and lists
            // of lists, which Unity's serializer does not serialize. If a single element is
            // skipped, the whole array or list is skipped and the field is left as it was.
            if (v is Array arr)
            {
                var et = t.GetElementType();
                if (typeof(Delegate).IsAssignableFrom(et)) return Skip;
                var na = Array.CreateInstance(et, arr.Length);
                for (int i = 0; i < arr.Length; i++)
                {
                    var e = CopyValue(arr.GetValue(i), map, depth + 1);
                    if (ReferenceEquals(e, Skip)) return Skip;
                    na.SetValue(e, i);
                }
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = t.GetGenericArguments()[0];
                if (typeof(Delegate).IsAssignableFrom(et)) return Skip;
                var src = (IList)v;
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var x in src)
                {
                    var e = CopyValue(x, map, depth + 1);
                    if (ReferenceEquals(e, Skip)) return Skip;
                    nl.Add(e);
                }
                return nl;
            }
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return Skip;
            if (!t.IsSerializable) return Skip;
            object copy;
            // The copy is made with the value's runtime type, so a subclass instance in a
            // base-typed field stays a subclass. Unity's default serialization uses the field's
            // declared type and drops the extra subclass fields.
            try { copy = Activator.CreateInstance(t, true); }
            catch { copy = RuntimeHelpers.GetUninitializedObject(t); }
            CopyFields(v, copy, map, depth + 1);
            return copy;
        }
    }
}
