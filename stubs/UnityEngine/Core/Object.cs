// Stand-in of Unity's UnityEngine.Object: name, instance id, Instantiate / Destroy, and "destroyed == null".
using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Each object gets an instance id from a shared counter, and a clone gets a fresh id with its
    /// destroyed flag cleared. The ==, Equals and bool checks treat a destroyed object as equal to
    /// null. A Component reads and writes its GameObject's name, and Instantiate, Destroy and the
    /// Find methods pass to Engine.
    /// </summary>
    public enum HideFlags
    {
        None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8,
        DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61
    }

    public class Object
    {
        static int s_NextInstanceID;
        internal int m_InstanceID;
        internal string m_Name = "";
        internal bool m_Destroyed;

        public Object() { m_InstanceID = Interlocked.Increment(ref s_NextInstanceID); }

        public string name
        {
            get
            {
                if (this is Component c) return c.m_GameObject != null ? c.m_GameObject.m_Name : m_Name;
                return m_Name;
            }
            set
            {
                if (this is Component c && c.m_GameObject != null) c.m_GameObject.m_Name = value ?? "";
                else m_Name = value ?? "";
            }
        }

        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() => m_InstanceID;
        public override int GetHashCode() => m_InstanceID;
        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return CompareBaseObjects(this, other as Object);
        }
        public override string ToString() => name + " (" + GetType().FullName + ")";

        static bool CompareBaseObjects(Object lhs, Object rhs)
        {
            bool lhsNull = ReferenceEquals(lhs, null), rhsNull = ReferenceEquals(rhs, null);
            if (lhsNull && rhsNull) return true;
            if (rhsNull) return lhs.m_Destroyed;
            if (lhsNull) return rhs.m_Destroyed;
            return ReferenceEquals(lhs, rhs);
        }
        public static bool operator ==(Object x, Object y) => CompareBaseObjects(x, y);
        public static bool operator !=(Object x, Object y) => !CompareBaseObjects(x, y);
        public static implicit operator bool(Object exists) => !CompareBaseObjects(exists, null);

        // the copy that Instantiate makes of an object that is neither a GameObject nor a Component; stand-ins
        // whose state lives in collections override it to copy them
        internal virtual Object InstantiateCopy() => Engine.CopyPlainObject(this);

        internal Object ShallowClone()
        {
            var o = (Object)MemberwiseClone();
            o.m_InstanceID = Interlocked.Increment(ref s_NextInstanceID);
            o.m_Destroyed = false;
            return o;
        }

        // --- Instantiate ---
        public static Object Instantiate(Object original) => Engine.Instantiate(original, null, false, false, Vector3.zero, Quaternion.identity);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate(original, null, false, true, position, rotation);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Engine.Instantiate(original, parent, false, true, position, rotation);
        public static Object Instantiate(Object original, Transform parent) => Engine.Instantiate(original, parent, false, false, Vector3.zero, Quaternion.identity);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Engine.Instantiate(original, parent, instantiateInWorldSpace, false, Vector3.zero, Quaternion.identity);
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Instantiate((Object)original, position, rotation, parent);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Instantiate((Object)original, parent, worldPositionStays);

        // --- Destroy ---
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);
        /// <summary>
        /// The allowDestroyingAssets argument is ignored here, while Unity refuses to destroy an
        /// asset unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) => Engine.DestroyNow(obj);
        public static void DontDestroyOnLoad(Object target) => Engine.DontDestroyOnLoad(target);

        // --- Find ---
        public static Object FindObjectOfType(Type type)
        {
            var all = Engine.FindObjectsOfType(type, true);
            return all.Count > 0 ? all[0] : null;
        }
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object[] FindObjectsOfType(Type type) => Engine.FindObjectsOfType(type, false).ToArray();
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var all = Engine.FindObjectsOfType(typeof(T), false);
            var r = new T[all.Count];
            for (int i = 0; i < r.Length; i++) r[i] = (T)all[i];
            return r;
        }
    }
}
