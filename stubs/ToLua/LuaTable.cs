// Stand-in of ToLua's LuaTable (with the older uLua members Keys/Values/Release): a Lua table seen from C#.
// Values come back as ToLua.ToVarObject gives them (numbers as double, tables as LuaTable, ...).
using System;
using System.Collections;
using System.Collections.Generic;

namespace LuaInterface
{
    public class LuaTable : LuaBaseRef
    {
        public LuaTable(int reference, LuaState state) : base(reference, state) { }

        object Get(Action pushKey, bool raw)
        {
            IntPtr l = L;
            int top = LuaDLL.lua_gettop(l);
            try
            {
                PushRef(l);
                pushKey();
                if (raw) LuaDLL.lua_rawget(l, top + 1);
                else LuaDLL.lua_gettable(l, top + 1);
                return ToLua.ToVarObject(l, -1);
            }
            finally { LuaDLL.lua_settop(l, top); }
        }

        void Set(Action pushKey, object value, bool raw)
        {
            IntPtr l = L;
            int top = LuaDLL.lua_gettop(l);
            try
            {
                PushRef(l);
                pushKey();
                ToLua.Push(l, value);
                if (raw) LuaDLL.lua_rawset(l, top + 1);
                else LuaDLL.lua_settable(l, top + 1);
            }
            finally { LuaDLL.lua_settop(l, top); }
        }

        public object this[string key]
        {
            get { return Get(() => LuaDLL.lua_pushstring(L, key), false); }
            set { Set(() => LuaDLL.lua_pushstring(L, key), value, false); }
        }

        public object this[int key]
        {
            get { return Get(() => LuaDLL.lua_pushinteger(L, key), false); }
            set { Set(() => LuaDLL.lua_pushinteger(L, key), value, false); }
        }

        public V RawGet<K, V>(K key)
        {
            IntPtr l = L;
            int top = LuaDLL.lua_gettop(l);
            try
            {
                PushRef(l);
                ToLua.Push(l, key);
                LuaDLL.lua_rawget(l, top + 1);
                return StackTraits<V>.To(l, -1);
            }
            finally { LuaDLL.lua_settop(l, top); }
        }

        public void RawSet<K, V>(K key, V value) { Set(() => ToLua.Push(L, key), value, true); }
        public object RawGet(object key) { return Get(() => ToLua.Push(L, key), true); }
        public void RawSet(object key, object value) { Set(() => ToLua.Push(L, key), value, true); }

        public int Length
        {
            get
            {
                IntPtr l = L;
                PushRef(l);
                int n = LuaDLL.lua_rawlen(l, -1);
                LuaDLL.lua_pop(l, 1);
                return n;
            }
        }

        public int Count { get { int n = 0; Each((k, v) => n++); return n; } }

        /// <summary>Raw traversal; f gets key and value as objects.</summary>
        void Each(Action<object, object> f)
        {
            IntPtr l = L;
            int top = LuaDLL.lua_gettop(l);
            try
            {
                PushRef(l);
                int t = top + 1;
                LuaDLL.lua_pushnil(l);
                while (LuaDLL.lua_next(l, t))
                {
                    object v = ToLua.ToVarObject(l, -1);
                    object k = ToLua.ToVarObject(l, -2);
                    LuaDLL.lua_pop(l, 1);
                    f(k, v);
                }
            }
            finally { LuaDLL.lua_settop(l, top); }
        }

        public ICollection Keys { get { ArrayList a = new ArrayList(); Each((k, v) => a.Add(k)); return a; } }
        public ICollection Values { get { ArrayList a = new ArrayList(); Each((k, v) => a.Add(v)); return a; } }

        public Dictionary<object, object> ToDictionary()
        {
            var d = new Dictionary<object, object>();
            Each((k, v) => d[k] = v);
            return d;
        }

        public object[] ToArray()
        {
            int n = Length;
            object[] a = new object[n];
            for (int i = 0; i < n; i++) a[i] = this[i + 1];
            return a;
        }

        public LuaFunction GetLuaFunction(string key) { return this[key] as LuaFunction; }
        public LuaFunction RawGetLuaFunction(string key) { return RawGet(key) as LuaFunction; }
        public LuaTable GetTable(string key) { return this[key] as LuaTable; }

        public T GetTable<T>(string key)
        {
            IntPtr l = L;
            int top = LuaDLL.lua_gettop(l);
            try
            {
                PushRef(l);
                LuaDLL.lua_getfield(l, top + 1, key);
                return StackTraits<T>.To(l, -1);
            }
            finally { LuaDLL.lua_settop(l, top); }
        }

        public void SetTable<T>(string key, T value) { this[key] = value; }

        /// <summary>Calls the function at key with this table as self.</summary>
        public object[] Call(string key, params object[] args)
        {
            LuaFunction f = GetLuaFunction(key);
            if (f == null) return null;
            object[] a = new object[(args == null ? 0 : args.Length) + 1];
            a[0] = this;
            if (args != null) Array.Copy(args, 0, a, 1, args.Length);
            try { return f.Call(a); } finally { f.Dispose(); }
        }

        public override string ToString() { return name ?? "table:" + reference; }
    }
}
