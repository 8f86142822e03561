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

        /// <summary>
        /// This stub only reads, through __index (lua_gettable), and has no setter, unlike ToLua's
        /// LuaTable, whose string and integer indexers can also assign values to the table.
        /// </summary>
        public object this[string key]
        {
            get { return Get(() => LuaDLL.lua_pushstring(L, key), false); }
        }

        public object this[int key]
        {
            get { return Get(() => LuaDLL.lua_pushinteger(L, key), false); }
        }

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

        public override string ToString() { return name ?? "table:" + reference; }
    }
}
