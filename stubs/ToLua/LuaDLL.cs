// Stand-in of ToLua's LuaDLL: the Lua C API as the code calls it (Lua 5.1 names), over KeraLua's Lua 5.4.
// Mapped: LUA_GLOBALSINDEX = the globals table, luaL_loadbuffer = luaL_loadbufferx,
// int64 = native 5.4 integers. Calls that would raise a Lua error (longjmp) from C# are done protected
// and throw LuaException instead; the C# function trampoline (LuaState) turns that into a Lua error
// after the managed frames have returned.
using System;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public static class LuaDLL
    {
        public const int LUA_MULTRET = -1;
        public static string version = "Lua 5.4 (KeraLua)";

        internal static Lua S(IntPtr L)
        {
            Lua l = Lua.FromIntPtr(L);
            if (l == null) throw new LuaException("not a Lua state");
            return l;
        }

        // -------- index helpers --------
        /// <summary>Absolute index of idx; LUA_GLOBALSINDEX pushes the globals table (pushed = true: caller pops it).</summary>
        static int Resolve(Lua l, int idx, out bool pushed)
        {
            pushed = false;
            if (idx == LuaIndexes.LUA_GLOBALSINDEX)
            {
                l.RawGetInteger(LuaRegistry.Index, (long)LuaRegistryIndex.Globals);
                pushed = true;
                return l.GetTop();
            }
            if (idx == LuaIndexes.LUA_REGISTRYINDEX) return idx;
            return l.AbsIndex(idx);
        }

        static bool IsPlainTable(Lua l, int abs)
        {
            if (abs == LuaIndexes.LUA_REGISTRYINDEX) return true;
            if (l.Type(abs) != LuaType.Table) return false;
            if (!l.GetMetaTable(abs)) return true;
            l.Pop(1);
            return false;
        }

        /// <summary>Runs the registry helper `name` over the `nargs` values on top, protected; throws LuaException on error.</summary>
        static void ProtectedHelper(Lua l, string name, int nargs, int nresults)
        {
            l.GetField(LuaRegistry.Index, name);
            l.Insert(-(nargs + 1));
            LuaStatus st = l.PCall(nargs, nresults, 0);
            if (st != LuaStatus.OK)
            {
                string msg = l.ToString(-1, false) ?? st.ToString();
                l.Pop(1);
                throw new LuaException(msg);
            }
        }

        // -------- stack --------
        public static int lua_gettop(IntPtr L) { return S(L).GetTop(); }
        public static void lua_settop(IntPtr L, int top) { S(L).SetTop(top); }
        public static void lua_pop(IntPtr L, int n) { S(L).Pop(n); }
        public static void lua_remove(IntPtr L, int idx) { S(L).Remove(idx); }
        public static int lua_absindex(IntPtr L, int idx) { return S(L).AbsIndex(idx); }

        public static void lua_pushvalue(IntPtr L, int idx)
        {
            Lua l = S(L);
            if (idx == LuaIndexes.LUA_GLOBALSINDEX) { l.RawGetInteger(LuaRegistry.Index, (long)LuaRegistryIndex.Globals); return; }
            l.PushCopy(idx);
        }

        // -------- types --------
        public static LuaTypes lua_type(IntPtr L, int idx)
        {
            if (idx == LuaIndexes.LUA_GLOBALSINDEX) return LuaTypes.LUA_TTABLE;
            return (LuaTypes)(int)S(L).Type(idx);
        }
        public static string lua_typename(IntPtr L, LuaTypes t) { return S(L).TypeName((LuaType)(int)t); }
        public static string luaL_typename(IntPtr L, int idx) { return lua_typename(L, lua_type(L, idx)); }
        public static bool lua_isnil(IntPtr L, int idx) { return lua_type(L, idx) == LuaTypes.LUA_TNIL; }
        public static bool lua_isinteger(IntPtr L, int idx) { return S(L).IsInteger(idx); }

        // -------- push --------
        public static void lua_pushnil(IntPtr L) { S(L).PushNil(); }
        /// <summary>
        /// In Lua 5.4 this pushes a float, so a whole value such as 3 prints as "3.0" and math.type
        /// gives "float". Lua 5.1 has a single number type and prints "3". Use lua_pushinteger to
        /// keep the integer form.
        /// </summary>
        public static void lua_pushnumber(IntPtr L, double n) { S(L).PushNumber(n); }
        public static void lua_pushinteger(IntPtr L, long n) { S(L).PushInteger(n); }
        public static void lua_pushboolean(IntPtr L, bool b) { S(L).PushBoolean(b); }
        public static void lua_pushboolean(IntPtr L, int b) { S(L).PushBoolean(b != 0); }
        public static void lua_pushlightuserdata(IntPtr L, IntPtr p) { S(L).PushLightUserData(p); }

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null) S(L).PushNil();
            else S(L).PushString(s);
        }

        public static void lua_pushbuffer(IntPtr L, byte[] buf)
        {
            if (buf == null) S(L).PushNil();
            else S(L).PushBuffer(buf);
        }

        // -------- read --------
        public static double lua_tonumber(IntPtr L, int idx) { return S(L).ToNumber(idx); }
        public static long lua_tointeger(IntPtr L, int idx)
        {
            Lua l = S(L);
            if (l.IsInteger(idx)) return l.ToInteger(idx);
            return (long)l.ToNumber(idx);
        }
        public static bool lua_toboolean(IntPtr L, int idx) { return S(L).ToBoolean(idx); }
        public static IntPtr lua_touserdata(IntPtr L, int idx) { return S(L).ToUserData(idx); }

        /// <summary>String at idx (numbers converted, as lua_tostring does); null when not a string or number.</summary>
        public static string lua_tostring(IntPtr L, int idx)
        {
            Lua l = S(L);
            LuaType t = l.Type(idx);
            if (t == LuaType.String) return l.ToString(idx, false);
            if (t == LuaType.Number)
            {
                l.PushCopy(idx);              // converted on a copy: the value at idx stays a number
                string s = l.ToString(-1, false);
                l.Pop(1);
                return s;
            }
            return null;
        }
        public static byte[] lua_tobuffer(IntPtr L, int idx)
        {
            Lua l = S(L);
            LuaType t = l.Type(idx);
            if (t == LuaType.String) return l.ToBuffer(idx, false);
            if (t == LuaType.Number) return Encoding.UTF8.GetBytes(lua_tostring(L, idx));
            return null;
        }
        public static int lua_rawlen(IntPtr L, int idx) { return S(L).RawLen(idx); }

        // -------- tables --------
        public static void lua_createtable(IntPtr L, int narr, int nrec) { S(L).CreateTable(narr, nrec); }

        public static void lua_getfield(IntPtr L, int idx, string name)
        {
            Lua l = S(L);
            bool pushed;
            int abs = Resolve(l, idx, out pushed);
            if (IsPlainTable(l, abs))
            {
                l.PushString(name);
                l.RawGet(abs);
            }
            else
            {
                l.PushCopy(abs);
                l.PushString(name);
                ProtectedHelper(l, "tolua.get", 2, 1);
            }
            if (pushed) l.Remove(-2);
        }

        public static void lua_setfield(IntPtr L, int idx, string name)
        {
            Lua l = S(L);
            bool pushed;
            int abs = Resolve(l, idx, out pushed);
            if (pushed) { l.Insert(-2); abs = l.GetTop() - 1; }   // [.., G, v]
            if (IsPlainTable(l, abs))
            {
                l.PushString(name);
                l.Insert(-2);
                l.RawSet(abs);
            }
            else
            {
                l.PushCopy(abs);       // v t
                l.Insert(-2);          // t v
                l.PushString(name);    // t v k
                l.Insert(-2);          // t k v
                ProtectedHelper(l, "tolua.set", 3, 0);
            }
            if (pushed) l.Pop(1);
        }

        public static void lua_gettable(IntPtr L, int idx)
        {
            Lua l = S(L);
            bool pushed;
            int abs = Resolve(l, idx, out pushed);
            if (pushed) { l.Insert(-2); abs = l.GetTop() - 1; }   // [.., G, k]
            if (IsPlainTable(l, abs)) l.RawGet(abs);
            else
            {
                l.PushCopy(abs);
                l.Insert(-2);
                ProtectedHelper(l, "tolua.get", 2, 1);
            }
            if (pushed) l.Remove(-2);
        }

        public static void lua_rawget(IntPtr L, int idx)
        {
            Lua l = S(L);
            bool pushed;
            int abs = Resolve(l, idx, out pushed);
            if (pushed) { l.Insert(-2); abs = l.GetTop() - 1; }
            l.RawGet(abs);
            if (pushed) l.Remove(-2);
        }

        public static void lua_rawset(IntPtr L, int idx)
        {
            Lua l = S(L);
            bool pushed;
            int abs = Resolve(l, idx, out pushed);
            if (pushed) { l.Insert(-3); abs = l.GetTop() - 2; }
            l.RawSet(abs);
            if (pushed) l.Pop(1);
        }

        public static void lua_rawgeti(IntPtr L, int idx, long n)
        {
            Lua l = S(L);
            bool pushed;
            int abs = Resolve(l, idx, out pushed);
            l.RawGetInteger(abs, n);
            if (pushed) l.Remove(-2);
        }

        public static void lua_rawseti(IntPtr L, int idx, long n)
        {
            Lua l = S(L);
            bool pushed;
            int abs = Resolve(l, idx, out pushed);
            if (pushed) { l.Insert(-2); abs = l.GetTop() - 1; }
            l.RawSetInteger(abs, n);
            if (pushed) l.Pop(1);
        }
        public static void lua_getref(IntPtr L, int reference) { S(L).RawGetInteger(LuaRegistry.Index, reference); }

        /// <summary>Raw traversal (lua_next does no metamethod calls).</summary>
        public static bool lua_next(IntPtr L, int idx) { return S(L).Next(idx); }

        // -------- references --------
        public static int luaL_ref(IntPtr L, int t) { return S(L).Ref(LuaRegistry.Index); }

        // -------- calls and chunks --------
        /// <summary>lua_call done protected: a Lua error comes back as LuaException (becomes a Lua error again at the trampoline).</summary>
        public static void lua_call(IntPtr L, int nArgs, int nResults)
        {
            Lua l = S(L);
            LuaStatus st = l.PCall(nArgs, nResults, 0);
            if (st != LuaStatus.OK)
            {
                string msg = l.ToString(-1, false) ?? st.ToString();
                l.Pop(1);
                throw new LuaException(msg);
            }
        }

        public static int lua_pcall(IntPtr L, int nArgs, int nResults, int errfunc)
        {
            return (int)S(L).PCall(nArgs, nResults, errfunc);
        }

        public static int luaL_loadbuffer(IntPtr L, byte[] buff, int size, string name)
        {
            if (buff == null) buff = new byte[0];
            if (size != buff.Length) { byte[] b = new byte[size]; Array.Copy(buff, b, size); buff = b; }
            // A named chunk gets "@" put in front of its name, and a null name becomes "chunk".
            // The Lua C function passes the name on unchanged.
            return (int)S(L).LoadBuffer(buff, name == null ? "chunk" : "@" + name);
        }
        public static int luaL_throw(IntPtr L, string message) { throw new LuaException(message); }

        public static int luaL_typerror(IntPtr L, int narg, string tname, string t2 = null)
        {
            if (t2 == null) t2 = luaL_typename(L, narg);
            throw new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", narg, tname, t2));
        }

        public static int toluaL_exception(IntPtr L, Exception e)
        {
            string msg = e is LuaException ? e.Message : e.GetType().Name + ": " + e.Message;
            throw new LuaException(msg, e);
        }

        /// <summary>The getter/setter form: a nil object gives msg, anything else (or no msg) the exception's own message.</summary>
        public static int toluaL_exception(IntPtr L, Exception e, object o, string msg = null)
        {
            if (msg != null && (o == null || (o is UnityEngine.Object uo && uo == null))) throw new LuaException(msg, e);
            return toluaL_exception(L, e);
        }

        public static double luaL_checknumber(IntPtr L, int narg)
        {
            Lua l = S(L);
            if (!l.IsNumber(narg)) luaL_typerror(L, narg, "number");
            return l.ToNumber(narg);
        }

        public static long luaL_checkinteger(IntPtr L, int narg)
        {
            Lua l = S(L);
            if (!l.IsNumber(narg)) luaL_typerror(L, narg, "number");
            return lua_tointeger(L, narg);
        }

        public static bool luaL_checkboolean(IntPtr L, int narg)
        {
            if (lua_type(L, narg) != LuaTypes.LUA_TBOOLEAN) luaL_typerror(L, narg, "boolean");
            return S(L).ToBoolean(narg);
        }

        // -------- tolua natives --------
        /// <summary>Pushes a C# function as a Lua function; it stays alive as long as the state.</summary>
        public static void tolua_pushcfunction(IntPtr L, LuaCSFunction fn)
        {
            LuaState.Get(L).PushCSFunction(L, fn);
        }

        public static void tolua_pushint64(IntPtr L, long n) { S(L).PushInteger(n); }
        /// <summary>
        /// Values above long.MaxValue wrap to negatives: for example, ulong.MaxValue reads as -1 in
        /// Lua. ToLua itself keeps uint64 as its own value type rather than folding it into a
        /// signed integer.
        /// </summary>
        public static void tolua_pushuint64(IntPtr L, ulong n) { S(L).PushInteger(unchecked((long)n)); }

        public static long tolua_checkint64(IntPtr L, int narg)
        {
            LuaTypes t = lua_type(L, narg);
            if (t == LuaTypes.LUA_TNUMBER) return lua_tointeger(L, narg);
            if (t == LuaTypes.LUA_TSTRING)
            {
                long v;
                if (long.TryParse(lua_tostring(L, narg), out v)) return v;
            }
            luaL_typerror(L, narg, "long");
            return 0;
        }
    }
}
