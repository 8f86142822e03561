// Stand-in of ToLua's ToLua class: moving C# values onto and off the Lua stack.
// Representations (consistent in Push / To / Check):
//   C# objects      -> full userdata (an object index) with the metatable of their registered class,
//                      falling back along base classes; same object -> same userdata while it lives.
//                      A destroyed UnityEngine.Object reads back as null (nil).
//   Vector2/3/4     -> table {x=,y=[,z=][,w=]};  Quaternion -> {x=,y=,z=,w=};  Color -> {r=,g=,b=,a=}
//   Rect, other structs -> userdata (boxed copy);  LayerMask -> integer;  enums -> userdata (boxed)
//   byte[]          -> Lua string;  other arrays -> userdata (arr[i] 0-based, #arr, arr.Length)
//   long/ulong/int  -> Lua 5.4 integers;  float/double -> numbers;  numbers read as object -> double
//   delegates       -> userdata (callable);  Lua functions become delegates through DelegateFactory,
//                      the same delegate for the same function and delegate type
//   ToObject        -> the C# object of a userdata; a Lua table as LuaTable; a Lua function as the
//                      delegate of the type that the last type check of its slot matched (the binding
//                      classes cast it to that type), else as LuaFunction
//   LuaFunction/LuaTable -> the Lua value they hold
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

namespace LuaInterface
{
    public static class ToLua
    {
        // Delegate types that CheckType matched against a Lua function, by stack slot (for ToObject).
        static readonly Dictionary<int, Type> checkedDelegates = new Dictionary<int, Type>();

        static string TypeNameOf(IntPtr L, int pos)
        {
            if (LuaDLL.lua_type(L, pos) == LuaTypes.LUA_TUSERDATA)
            {
                object o = ToObject(L, pos);
                if (o != null) return o.GetType().FullName;
            }
            return LuaDLL.luaL_typename(L, pos);
        }

        static Exception TypeError(IntPtr L, int pos, Type t)
        {
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", pos, t.FullName, TypeNameOf(L, pos)));
        }

        // ================================================================ push
        public static void Push(IntPtr L, object obj) { PushVariant(L, obj); }
        public static void Push(IntPtr L, string s) { LuaDLL.lua_pushstring(L, s); }
        public static void Push(IntPtr L, bool b) { LuaDLL.lua_pushboolean(L, b); }
        public static void Push(IntPtr L, double n) { LuaDLL.lua_pushnumber(L, n); }
        public static void Push(IntPtr L, float n) { LuaDLL.lua_pushnumber(L, n); }
        public static void Push(IntPtr L, int n) { LuaDLL.lua_pushinteger(L, n); }
        public static void Push(IntPtr L, uint n) { LuaDLL.lua_pushinteger(L, n); }
        public static void Push(IntPtr L, long n) { LuaDLL.lua_pushinteger(L, n); }
        public static void Push(IntPtr L, ulong n) { LuaDLL.tolua_pushuint64(L, n); }
        public static void Push(IntPtr L, byte[] buffer) { LuaDLL.lua_pushbuffer(L, buffer); }
        public static void Push(IntPtr L, IntPtr p) { LuaDLL.lua_pushlightuserdata(L, p); }
        public static void Push(IntPtr L, LuaBaseRef r) { if (r == null) LuaDLL.lua_pushnil(L); else r.PushRef(L); }
        public static void Push(IntPtr L, UnityEngine.Object obj) { PushVariant(L, obj); }
        public static void Push(IntPtr L, Type t) { if (t == null) LuaDLL.lua_pushnil(L); else PushUserObject(L, t); }
        public static void Push(IntPtr L, Enum e) { if (e == null) LuaDLL.lua_pushnil(L); else PushUserObject(L, e); }
        public static void Push(IntPtr L, Array a) { PushVariant(L, a); }
        public static void Push(IntPtr L, Delegate d) { if (d == null) LuaDLL.lua_pushnil(L); else PushUserObject(L, d); }
        public static void Push(IntPtr L, Vector2 v) { PushFields(L, "x", v.x, "y", v.y); }
        public static void Push(IntPtr L, Vector3 v) { PushFields(L, "x", v.x, "y", v.y, "z", v.z); }
        public static void Push(IntPtr L, Vector4 v) { PushFields(L, "x", v.x, "y", v.y, "z", v.z, "w", v.w); }
        public static void Push(IntPtr L, Quaternion q) { PushFields(L, "x", q.x, "y", q.y, "z", q.z, "w", q.w); }
        public static void Push(IntPtr L, Color c) { PushFields(L, "r", c.r, "g", c.g, "b", c.b, "a", c.a); }
        public static void PushLayerMask(IntPtr L, LayerMask m) { LuaDLL.lua_pushinteger(L, m.value); }
        public static void PushObject(IntPtr L, object o) { PushVariant(L, o); }
        public static void PushSealed<T>(IntPtr L, T o) { PushVariant(L, o); }
        public static void PushValue<T>(IntPtr L, T v) where T : struct { PushVariant(L, v); }

        /// <summary>
        /// Each value here goes to Lua as a plain table with no metatable, unlike ToLua, which
        /// builds Vector2/3/4, Quaternion and Color values through its Lua-side classes, so in this
        /// stub Lua code gets no methods or operators on them.
        /// </summary>
        static void PushFields(IntPtr L, params object[] kv)
        {
            LuaDLL.lua_createtable(L, 0, kv.Length / 2);
            for (int i = 0; i < kv.Length; i += 2)
            {
                LuaDLL.lua_pushstring(L, (string)kv[i]);
                LuaDLL.lua_pushnumber(L, (float)kv[i + 1]);
                LuaDLL.lua_rawset(L, -3);
            }
        }

        public static void PushVariant(IntPtr L, object o)
        {
            if (o == null) { LuaDLL.lua_pushnil(L); return; }
            switch (o)
            {
                case string s: LuaDLL.lua_pushstring(L, s); return;
                case bool b: LuaDLL.lua_pushboolean(L, b); return;
                case int i: LuaDLL.lua_pushinteger(L, i); return;
                case long l: LuaDLL.lua_pushinteger(L, l); return;
                case double d: LuaDLL.lua_pushnumber(L, d); return;
                case float f: LuaDLL.lua_pushnumber(L, f); return;
                case uint u: LuaDLL.lua_pushinteger(L, u); return;
                case ulong ul: LuaDLL.tolua_pushuint64(L, ul); return;
                case short sh: LuaDLL.lua_pushinteger(L, sh); return;
                case ushort us: LuaDLL.lua_pushinteger(L, us); return;
                case byte by: LuaDLL.lua_pushinteger(L, by); return;
                case sbyte sb: LuaDLL.lua_pushinteger(L, sb); return;
                case char ch: LuaDLL.lua_pushinteger(L, ch); return;
                case decimal de: LuaDLL.lua_pushnumber(L, (double)de); return;
                case byte[] buf: LuaDLL.lua_pushbuffer(L, buf); return;
                case IntPtr p: LuaDLL.lua_pushlightuserdata(L, p); return;
                case LuaBaseRef r: r.PushRef(L); return;
                case Vector3 v3: Push(L, v3); return;
                case Vector2 v2: Push(L, v2); return;
                case Vector4 v4: Push(L, v4); return;
                case Quaternion q: Push(L, q); return;
                case Color c: Push(L, c); return;
                case LayerMask m: PushLayerMask(L, m); return;
                case UnityEngine.Object uo:
                    if (uo == null) { LuaDLL.lua_pushnil(L); return; }
                    break;
            }
            PushUserObject(L, o);
        }

        /// <summary>Pushes o as a userdata with the metatable of its class (cached per reference object).</summary>
        static void PushUserObject(IntPtr L, object o)
        {
            LuaState state = LuaState.Get(L);
            ObjectTranslator tr = state.translator;
            int id;
            if (tr.Getudata(o, out id))
            {
                LuaDLL.lua_getfield(L, LuaIndexes.LUA_REGISTRYINDEX, "tolua.ubox");
                LuaDLL.lua_rawgeti(L, -1, id);
                if (LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TUSERDATA)
                {
                    LuaDLL.lua_remove(L, -2);
                    return;
                }
                LuaDLL.lua_pop(L, 2);
            }
            int meta = state.GetMetaFor(o.GetType());
            id = tr.AddObject(o);
            KeraLua.Lua l = LuaDLL.S(L);
            IntPtr p = l.NewUserData(sizeof(int));
            Marshal.WriteInt32(p, id);
            l.RawGetInteger(KeraLua.LuaRegistry.Index, meta);
            l.SetMetaTable(-2);
            l.GetField(KeraLua.LuaRegistry.Index, "tolua.ubox");
            l.PushCopy(-2);
            l.RawSetInteger(-2, id);
            l.Pop(1);
        }

        // ================================================================ read
        /// <summary>Object index of the tolua userdata at pos, or -1.</summary>
        static int UserId(IntPtr L, int pos)
        {
            if (LuaDLL.lua_type(L, pos) != LuaTypes.LUA_TUSERDATA) return -1;
            KeraLua.Lua l = LuaDLL.S(L);
            if (!l.GetMetaTable(pos)) return -1;
            l.PushString(".udata");
            l.RawGet(-2);
            bool ours = l.ToBoolean(-1);
            l.Pop(2);
            if (!ours) return -1;
            return Marshal.ReadInt32(l.ToUserData(pos));
        }

        /// <summary>The C# object of the userdata at pos (null for a destroyed UnityEngine.Object); a table as LuaTable,
        /// a function as the delegate its slot was checked for (else LuaFunction); null for anything else.</summary>
        public static object ToObject(IntPtr L, int pos)
        {
            LuaTypes lt = LuaDLL.lua_type(L, pos);
            if (lt == LuaTypes.LUA_TTABLE) return ToLuaTable(L, pos);
            if (lt == LuaTypes.LUA_TFUNCTION)
            {
                Type dt;
                if (checkedDelegates.TryGetValue(LuaDLL.lua_absindex(L, pos), out dt)) return ToDelegate(L, pos, dt);
                return ToLuaFunction(L, pos);
            }
            int id = UserId(L, pos);
            if (id < 0) return null;
            object o = LuaState.Get(L).translator.GetObject(id);
            if (o is UnityEngine.Object uo && uo == null) return null;
            return o;
        }

        /// <summary>Any Lua value as a C# object: numbers as double, tables as LuaTable, functions as LuaFunction.</summary>
        public static object ToVarObject(IntPtr L, int pos)
        {
            switch (LuaDLL.lua_type(L, pos))
            {
                case LuaTypes.LUA_TNUMBER: return LuaDLL.lua_tonumber(L, pos);
                case LuaTypes.LUA_TSTRING: return LuaDLL.lua_tostring(L, pos);
                case LuaTypes.LUA_TBOOLEAN: return LuaDLL.lua_toboolean(L, pos);
                case LuaTypes.LUA_TTABLE: return ToLuaTable(L, pos);
                case LuaTypes.LUA_TFUNCTION: return ToLuaFunction(L, pos);
                case LuaTypes.LUA_TUSERDATA: return ToObject(L, pos);
                case LuaTypes.LUA_TLIGHTUSERDATA: return LuaDLL.lua_touserdata(L, pos);
                default: return null;
            }
        }

        public static object ToVarObject(IntPtr L, int pos, Type t)
        {
            object o;
            return TryGet(L, pos, t, out o) ? o : null;
        }

        static int NewRef(IntPtr L, int pos)
        {
            LuaDLL.lua_pushvalue(L, pos);
            return LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
        }

        /// <summary>One delegate per Lua function and delegate type, so a listener added from Lua is found again by its function.</summary>
        static Delegate ToDelegate(IntPtr L, int pos, Type t)
        {
            LuaState state = LuaState.Get(L);
            var key = Tuple.Create(LuaDLL.S(L).ToPointer(pos), t);
            Delegate d;
            if (!state.delegates.TryGetValue(key, out d)) state.delegates[key] = d = DelegateFactory.CreateDelegate(t, ToLuaFunction(L, pos));
            return d;
        }

        public static LuaFunction ToLuaFunction(IntPtr L, int pos)
        {
            if (LuaDLL.lua_type(L, pos) != LuaTypes.LUA_TFUNCTION) return null;
            return new LuaFunction(NewRef(L, pos), LuaState.Get(L));
        }

        public static LuaTable ToLuaTable(IntPtr L, int pos)
        {
            if (LuaDLL.lua_type(L, pos) != LuaTypes.LUA_TTABLE) return null;
            return new LuaTable(NewRef(L, pos), LuaState.Get(L));
        }

        public static string ToString(IntPtr L, int pos)
        {
            switch (LuaDLL.lua_type(L, pos))
            {
                case LuaTypes.LUA_TSTRING:
                case LuaTypes.LUA_TNUMBER: return LuaDLL.lua_tostring(L, pos);
                case LuaTypes.LUA_TUSERDATA: { object o = ToObject(L, pos); return o == null ? null : o.ToString(); }
                default: return null;
            }
        }

        static float Field(IntPtr L, int t, string k, float def)
        {
            LuaDLL.lua_pushstring(L, k);
            LuaDLL.lua_rawget(L, t);
            float v = LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TNUMBER ? (float)LuaDLL.lua_tonumber(L, -1) : def;
            LuaDLL.lua_pop(L, 1);
            return v;
        }

        static bool IsTable(IntPtr L, ref int pos)
        {
            if (LuaDLL.lua_type(L, pos) != LuaTypes.LUA_TTABLE) return false;
            pos = LuaDLL.lua_absindex(L, pos);
            return true;
        }

        public static Vector3 ToVector3(IntPtr L, int pos)
        {
            if (IsTable(L, ref pos)) return new Vector3(Field(L, pos, "x", 0), Field(L, pos, "y", 0), Field(L, pos, "z", 0));
            object o = ToObject(L, pos);
            return o is Vector3 v ? v : (o is Vector2 v2 ? (Vector3)v2 : Vector3.zero);
        }

        public static Vector2 ToVector2(IntPtr L, int pos)
        {
            if (IsTable(L, ref pos)) return new Vector2(Field(L, pos, "x", 0), Field(L, pos, "y", 0));
            object o = ToObject(L, pos);
            return o is Vector2 v ? v : (o is Vector3 v3 ? (Vector2)v3 : Vector2.zero);
        }

        public static Vector4 ToVector4(IntPtr L, int pos)
        {
            if (IsTable(L, ref pos)) return new Vector4(Field(L, pos, "x", 0), Field(L, pos, "y", 0), Field(L, pos, "z", 0), Field(L, pos, "w", 0));
            object o = ToObject(L, pos);
            return o is Vector4 v ? v : Vector4.zero;
        }

        public static Quaternion ToQuaternion(IntPtr L, int pos)
        {
            if (IsTable(L, ref pos)) return new Quaternion(Field(L, pos, "x", 0), Field(L, pos, "y", 0), Field(L, pos, "z", 0), Field(L, pos, "w", 1));
            object o = ToObject(L, pos);
            return o is Quaternion q ? q : Quaternion.identity;
        }

        public static Color ToColor(IntPtr L, int pos)
        {
            if (IsTable(L, ref pos)) return new Color(Field(L, pos, "r", 0), Field(L, pos, "g", 0), Field(L, pos, "b", 0), Field(L, pos, "a", 1));
            object o = ToObject(L, pos);
            return o is Color c ? c : new Color(0, 0, 0, 0);
        }

        public static LayerMask ToLayerMask(IntPtr L, int pos)
        {
            LayerMask m = new LayerMask();
            m.value = (int)LuaDLL.lua_tointeger(L, pos);
            return m;
        }

        // ================================================================ type tests
        static bool IsVectorLike(Type t)
        {
            return t == typeof(Vector3) || t == typeof(Vector2) || t == typeof(Vector4) || t == typeof(Quaternion) || t == typeof(Color);
        }

        static bool IsNumeric(Type t)
        {
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal: case TypeCode.Char:
                    return !t.IsEnum;
            }
            return false;
        }

        /// <summary>Whether the value at pos can be read as t (nil counts for reference types).</summary>
        public static bool CheckType(IntPtr L, Type t, int pos)
        {
            if (t == null || t == typeof(object)) return true;
            Type nt = Nullable.GetUnderlyingType(t);
            LuaTypes lt = LuaDLL.lua_type(L, pos);
            if (lt == LuaTypes.LUA_TNONE) return false;
            if (nt != null) { if (lt == LuaTypes.LUA_TNIL) return true; t = nt; }
            if (lt == LuaTypes.LUA_TNIL) return !t.IsValueType;
            if (t == typeof(string)) return lt == LuaTypes.LUA_TSTRING;
            if (t == typeof(bool)) return lt == LuaTypes.LUA_TBOOLEAN;
            if (IsNumeric(t)) return lt == LuaTypes.LUA_TNUMBER;
            if (t == typeof(LayerMask)) return lt == LuaTypes.LUA_TNUMBER;
            if (t == typeof(LuaFunction)) return lt == LuaTypes.LUA_TFUNCTION;
            if (t == typeof(LuaTable)) return lt == LuaTypes.LUA_TTABLE;
            if (t == typeof(LuaBaseRef)) return lt == LuaTypes.LUA_TFUNCTION || lt == LuaTypes.LUA_TTABLE;
            if (t == typeof(byte[]) && lt == LuaTypes.LUA_TSTRING) return true;
            if (t == typeof(IntPtr)) return lt == LuaTypes.LUA_TLIGHTUSERDATA;
            if (t.IsEnum && lt == LuaTypes.LUA_TNUMBER) return true;
            if (IsVectorLike(t) && lt == LuaTypes.LUA_TTABLE) return true;
            if (typeof(Delegate).IsAssignableFrom(t) && lt == LuaTypes.LUA_TFUNCTION) { checkedDelegates[LuaDLL.lua_absindex(L, pos)] = t; return true; }
            if (t.IsArray && lt == LuaTypes.LUA_TTABLE) return true;
            if (t == typeof(Type) && lt == LuaTypes.LUA_TSTRING) return true;
            if (lt == LuaTypes.LUA_TUSERDATA)
            {
                int id = UserId(L, pos);
                if (id < 0) return false;
                object o = LuaState.Get(L).translator.GetObject(id);
                return o == null || t.IsInstanceOfType(o);
            }
            return false;
        }

        /// <summary>Reads the value at pos as t; false when it cannot be.</summary>
        public static bool TryGet(IntPtr L, int pos, Type t, out object value)
        {
            value = null;
            LuaTypes lt = LuaDLL.lua_type(L, pos);
            if (t == typeof(object)) { value = ToVarObject(L, pos); return true; }
            Type nt = Nullable.GetUnderlyingType(t);
            if (nt != null) { if (lt <= LuaTypes.LUA_TNIL) return true; t = nt; }
            if (lt == LuaTypes.LUA_TNIL || lt == LuaTypes.LUA_TNONE) return !t.IsValueType;

            if (t == typeof(string))
            {
                if (lt != LuaTypes.LUA_TSTRING && lt != LuaTypes.LUA_TNUMBER) return false;
                value = LuaDLL.lua_tostring(L, pos);
                return true;
            }
            if (t == typeof(bool))
            {
                if (lt != LuaTypes.LUA_TBOOLEAN) return false;
                value = LuaDLL.lua_toboolean(L, pos);
                return true;
            }
            if (IsNumeric(t))
            {
                if (lt != LuaTypes.LUA_TNUMBER) return false;
                value = ToNumber(L, pos, t);
                return true;
            }
            if (t.IsEnum)
            {
                if (lt == LuaTypes.LUA_TNUMBER) { value = Enum.ToObject(t, LuaDLL.lua_tointeger(L, pos)); return true; }
                if (lt == LuaTypes.LUA_TSTRING)
                {
                    try { value = Enum.Parse(t, LuaDLL.lua_tostring(L, pos)); return true; } catch (ArgumentException) { return false; }
                }
            }
            if (t == typeof(LayerMask))
            {
                if (lt != LuaTypes.LUA_TNUMBER) return false;
                value = ToLayerMask(L, pos);
                return true;
            }
            if (lt == LuaTypes.LUA_TTABLE)
            {
                if (t == typeof(Vector3)) { value = ToVector3(L, pos); return true; }
                if (t == typeof(Vector2)) { value = ToVector2(L, pos); return true; }
                if (t == typeof(Vector4)) { value = ToVector4(L, pos); return true; }
                if (t == typeof(Quaternion)) { value = ToQuaternion(L, pos); return true; }
                if (t == typeof(Color)) { value = ToColor(L, pos); return true; }
                if (t == typeof(LuaTable) || t == typeof(LuaBaseRef)) { value = ToLuaTable(L, pos); return true; }
                if (t.IsArray) { value = TableToArray(L, pos, t.GetElementType()); return value != null; }
                return false;
            }
            if (lt == LuaTypes.LUA_TFUNCTION)
            {
                if (t == typeof(LuaFunction) || t == typeof(LuaBaseRef)) { value = ToLuaFunction(L, pos); return true; }
                if (typeof(Delegate).IsAssignableFrom(t) && t != typeof(Delegate) && t != typeof(MulticastDelegate))
                {
                    value = ToDelegate(L, pos, t);
                    return true;
                }
                return false;
            }
            if (lt == LuaTypes.LUA_TSTRING)
            {
                if (t == typeof(byte[])) { value = LuaDLL.lua_tobuffer(L, pos); return true; }
                if (t == typeof(Type)) { value = FindType(LuaDLL.lua_tostring(L, pos)); return value != null; }
                return false;
            }
            if (lt == LuaTypes.LUA_TLIGHTUSERDATA)
            {
                if (t != typeof(IntPtr)) return false;
                value = LuaDLL.lua_touserdata(L, pos);
                return true;
            }
            if (lt == LuaTypes.LUA_TUSERDATA)
            {
                int id = UserId(L, pos);
                if (id < 0) return false;
                object o = LuaState.Get(L).translator.GetObject(id);
                if (o == null) return !t.IsValueType;
                if (!t.IsInstanceOfType(o)) return false;
                if (o is UnityEngine.Object uo && uo == null) o = null;
                value = o;
                return true;
            }
            return false;
        }

        static object ToNumber(IntPtr L, int pos, Type t)
        {
            bool isInt = LuaDLL.lua_isinteger(L, pos);
            long i = isInt ? LuaDLL.lua_tointeger(L, pos) : 0;
            double d = isInt ? i : LuaDLL.lua_tonumber(L, pos);
            unchecked
            {
                switch (Type.GetTypeCode(t))
                {
                    case TypeCode.Double: return d;
                    case TypeCode.Single: return (float)d;
                    case TypeCode.Decimal: return (decimal)d;
                    case TypeCode.Int64: return isInt ? i : (long)d;
                    case TypeCode.UInt64: return isInt ? (ulong)i : (ulong)d;
                    case TypeCode.Int32: return isInt ? (int)i : (int)d;
                    case TypeCode.UInt32: return isInt ? (uint)i : (uint)d;
                    case TypeCode.Int16: return isInt ? (short)i : (short)d;
                    case TypeCode.UInt16: return isInt ? (ushort)i : (ushort)d;
                    case TypeCode.Byte: return isInt ? (byte)i : (byte)d;
                    case TypeCode.SByte: return isInt ? (sbyte)i : (sbyte)d;
                    case TypeCode.Char: return isInt ? (char)i : (char)d;
                }
            }
            return d;
        }

        static Array TableToArray(IntPtr L, int pos, Type elem)
        {
            pos = LuaDLL.lua_absindex(L, pos);
            int n = LuaDLL.lua_rawlen(L, pos);
            Array a = Array.CreateInstance(elem, n);
            for (int i = 0; i < n; i++)
            {
                LuaDLL.lua_rawgeti(L, pos, i + 1);
                object v;
                bool ok = TryGet(L, -1, elem, out v);
                LuaDLL.lua_pop(L, 1);
                if (!ok) return null;
                a.SetValue(v, i);
            }
            return a;
        }

        static Type FindType(string name)
        {
            Type t = Type.GetType(name);
            if (t != null) return t;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                t = asm.GetType(name);
                if (t != null) return t;
            }
            return null;
        }

        // ================================================================ checks (throw the Lua-style error)
        public static object CheckObject(IntPtr L, int pos, Type t)
        {
            object o;
            if (!TryGet(L, pos, t, out o)) throw TypeError(L, pos, t);
            return o;
        }

        public static object CheckObject<T>(IntPtr L, int pos) { return CheckObject(L, pos, typeof(T)); }

        public static string CheckString(IntPtr L, int pos)
        {
            LuaTypes lt = LuaDLL.lua_type(L, pos);
            if (lt == LuaTypes.LUA_TNIL) return null;
            if (lt == LuaTypes.LUA_TSTRING || lt == LuaTypes.LUA_TNUMBER) return LuaDLL.lua_tostring(L, pos);
            throw TypeError(L, pos, typeof(string));
        }
        public static Type CheckMonoType(IntPtr L, int pos) { return (Type)CheckObject(L, pos, typeof(Type)); }
        public static byte[] CheckByteBuffer(IntPtr L, int pos) { return (byte[])CheckObject(L, pos, typeof(byte[])); }

        public static Delegate CheckDelegate(Type t, IntPtr L, int pos) { return (Delegate)CheckObject(L, pos, t); }
        public static Delegate CheckDelegate<T>(IntPtr L, int pos) { return (Delegate)CheckObject(L, pos, typeof(T)); }

        /// <summary>An array argument: a Lua table (1-based) or an array userdata.</summary>
        static T[] CheckArray<T>(IntPtr L, int pos) { return (T[])CheckObject(L, pos, typeof(T[])); }
        public static T[] CheckObjectArray<T>(IntPtr L, int pos) { return CheckArray<T>(L, pos); }
        public static object[] CheckObjectArray(IntPtr L, int pos) { return CheckArray<object>(L, pos); }
        public static T[] CheckStructArray<T>(IntPtr L, int pos) where T : struct { return CheckArray<T>(L, pos); }
        public static string[] CheckStringArray(IntPtr L, int pos) { return CheckArray<string>(L, pos); }

        /// <summary>The count arguments from pos on (a C# params array).</summary>
        static T[] Params<T>(IntPtr L, int pos, int count, bool check)
        {
            if (count < 0) count = 0;
            T[] a = new T[count];
            for (int i = 0; i < count; i++)
            {
                object o;
                if (!TryGet(L, pos + i, typeof(T), out o))
                {
                    if (check) throw TypeError(L, pos + i, typeof(T));
                    o = null;
                }
                a[i] = o == null ? default(T) : (T)o;
            }
            return a;
        }

        public static object[] ToParamsObject(IntPtr L, int pos, int count) { return Params<object>(L, pos, count, false); }
        public static string[] CheckParamsString(IntPtr L, int pos, int count) { return Params<string>(L, pos, count, true); }
        public static T[] ToParamsObject<T>(IntPtr L, int pos, int count) { return Params<T>(L, pos, count, false); }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int c = LuaDLL.lua_gettop(L);
            if (c != count) throw new LuaException(string.Format("no overload for method takes '{0}' arguments", c));
        }

        // ================================================================ functions that the class tables use
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            if (o == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TUSERDATA) LuaDLL.lua_pushstring(L, "null");
                else LuaDLL.lua_pushstring(L, ToString(L, 1) ?? LuaDLL.luaL_typename(L, 1));
            }
            else LuaDLL.lua_pushstring(L, o.ToString());
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        internal static int op_Equals(IntPtr L)
        {
            object a = ToObject(L, 1), b = ToObject(L, 2);
            LuaDLL.lua_pushboolean(L, a == null ? b == null : a.Equals(b));
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        internal static int GCObject(IntPtr L)
        {
            int id = Marshal.ReadInt32(LuaDLL.lua_touserdata(L, 1));
            LuaState s = LuaState.Get(L);
            if (s != null) s.translator.RemoveObject(id);
            return 0;
        }

        internal static int ObjectToString(IntPtr L) { return op_ToString(L); }
        internal static int ObjectEquals(IntPtr L) { return op_Equals(L); }

        internal static int ObjectGetType(IntPtr L)
        {
            object o = ToObject(L, 1);
            Push(L, o == null ? null : o.GetType());
            return 1;
        }

        internal static int ObjectGetHashCode(IntPtr L)
        {
            object o = ToObject(L, 1);
            LuaDLL.lua_pushinteger(L, o == null ? 0 : o.GetHashCode());
            return 1;
        }

        internal static int EnumToInt(IntPtr L)
        {
            object o = ToObject(L, 1);
            if (o is Enum) LuaDLL.lua_pushinteger(L, Convert.ToInt64(o));
            else LuaDLL.lua_pushnil(L);
            return 1;
        }

        /// <summary>arr[i] (0-based), arr.Length, arr:ToTable(), else the members of the Array class.</summary>
        internal static int ArrayIndex(IntPtr L)
        {
            Array a = ToObject(L, 1) as Array;
            if (a == null) throw new LuaException("attempt to index a nil array");
            if (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
            {
                long i = LuaDLL.lua_tointeger(L, 2);
                if (i < 0 || i >= a.Length) throw new LuaException(string.Format("array index out of bounds: {0}/{1}", i, a.Length));
                PushVariant(L, a.GetValue(i));
                return 1;
            }
            string k = LuaDLL.lua_tostring(L, 2);
            if (k == "Length") { LuaDLL.lua_pushinteger(L, a.Length); return 1; }
            if (k == "ToTable") { LuaState.Get(L).PushCSFunction(L, ArrayToTable); return 1; }
            LuaDLL.lua_pushnil(L);
            return 1;
        }

        internal static int ArrayNewIndex(IntPtr L)
        {
            Array a = ToObject(L, 1) as Array;
            if (a == null) throw new LuaException("attempt to index a nil array");
            long i = LuaDLL.luaL_checkinteger(L, 2);
            if (i < 0 || i >= a.Length) throw new LuaException(string.Format("array index out of bounds: {0}/{1}", i, a.Length));
            a.SetValue(CheckObject(L, 3, a.GetType().GetElementType()), i);
            return 0;
        }

        internal static int ArrayLength(IntPtr L)
        {
            Array a = ToObject(L, 1) as Array;
            LuaDLL.lua_pushinteger(L, a == null ? 0 : a.Length);
            return 1;
        }

        internal static int ArrayToTable(IntPtr L)
        {
            Array a = ToObject(L, 1) as Array;
            if (a == null) { LuaDLL.lua_pushnil(L); return 1; }
            LuaDLL.lua_createtable(L, a.Length, 0);
            for (int i = 0; i < a.Length; i++)
            {
                PushVariant(L, a.GetValue(i));
                LuaDLL.lua_rawseti(L, -2, i + 1);
            }
            return 1;
        }

        /// <summary>Calling a delegate userdata from Lua: d(args...).</summary>
        internal static int DelegateCall(IntPtr L)
        {
            Delegate d = ToObject(L, 1) as Delegate;
            if (d == null) throw new LuaException("attempt to call a nil delegate");
            var invoke = d.GetType().GetMethod("Invoke").GetParameters();
            object[] args = new object[invoke.Length];
            for (int i = 0; i < invoke.Length; i++) args[i] = CheckObject(L, i + 2, invoke[i].ParameterType);
            object r = d.DynamicInvoke(args);
            if (d.GetType().GetMethod("Invoke").ReturnType == typeof(void)) return 0;
            PushVariant(L, r);
            return 1;
        }
    }
}
