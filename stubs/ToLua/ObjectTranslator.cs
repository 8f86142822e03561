// Stand-in of ToLua's ObjectTranslator: the C# objects that Lua holds, by index. A userdata in Lua carries
// only the index; the same reference object pushed again gives the same userdata while it lives (weak
// cache in the registry), and the userdata's __gc frees the index.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace LuaInterface
{
    public class ObjectTranslator
    {
        readonly List<object> objects = new List<object> { null };
        readonly Stack<int> free = new Stack<int>();
        readonly Dictionary<object, int> backMap = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly object gate = new object();
        internal LuaState state;

        public ObjectTranslator(LuaState state) { this.state = state; }

        public int AddObject(object obj)
        {
            lock (gate)
            {
                int id;
                if (free.Count > 0) { id = free.Pop(); objects[id] = obj; }
                else { id = objects.Count; objects.Add(obj); }
                if (obj != null && !obj.GetType().IsValueType) backMap[obj] = id;
                return id;
            }
        }

        public bool Getudata(object obj, out int id)
        {
            lock (gate)
            {
                if (obj == null || obj.GetType().IsValueType) { id = -1; return false; }
                return backMap.TryGetValue(obj, out id);
            }
        }

        public object GetObject(int id)
        {
            lock (gate) return id > 0 && id < objects.Count ? objects[id] : null;
        }

        /// <summary>Called by the userdata's __gc: frees the index (the object keeps another index if it was pushed again).</summary>
        public void RemoveObject(int id)
        {
            lock (gate)
            {
                if (id <= 0 || id >= objects.Count) return;
                object obj = objects[id];
                objects[id] = null;
                free.Push(id);
                int cur;
                if (obj != null && backMap.TryGetValue(obj, out cur) && cur == id) backMap.Remove(obj);
            }
        }

        internal void Clear()
        {
            lock (gate) { objects.Clear(); objects.Add(null); free.Clear(); backMap.Clear(); }
        }
    }
}
