// Stand-in of ToLua's LuaFunction: a Lua function called from C#. Either step by step
// (BeginPCall, Push..., PCall, Check... results in order, EndPCall) or in one go (Call).
// A Lua error in PCall throws LuaException (message with Lua traceback) after restoring the stack.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaInterface
{
    public class LuaFunction : LuaBaseRef
    {
        struct Frame { public int oldTop, errFunc, argCount, readIndex; }
        readonly Stack<Frame> frames = new Stack<Frame>();
        Frame cur;

        public LuaFunction(int reference, LuaState state) : base(reference, state) { }

        public void BeginPCall()
        {
            if (!IsAlive) throw new LuaException("LuaFunction " + name + " has been disposed");
            luaState.Collect();
            IntPtr l = L;
            frames.Push(cur);
            cur = new Frame();
            cur.oldTop = LuaDLL.lua_gettop(l);
            LuaDLL.lua_getfield(l, LuaIndexes.LUA_REGISTRYINDEX, "tolua.traceback");
            cur.errFunc = LuaDLL.lua_gettop(l);
            LuaDLL.lua_getref(l, reference);
            cur.argCount = 0;
            cur.readIndex = -1;
        }

        public void PCall() { PCall(LuaDLL.LUA_MULTRET); }

        /// <summary>PCall keeping nResults results (the older API's form).</summary>
        public void PCall(int nResults)
        {
            IntPtr l = L;
            if (LuaDLL.lua_pcall(l, cur.argCount, nResults, cur.errFunc) != 0)
            {
                string err = LuaDLL.lua_tostring(l, -1) ?? "error in Lua function";
                LuaDLL.lua_settop(l, cur.oldTop);
                cur = frames.Count > 0 ? frames.Pop() : new Frame();
                throw new LuaException(err);
            }
            cur.readIndex = cur.errFunc + 1;
        }

        public void EndPCall()
        {
            LuaDLL.lua_settop(L, cur.oldTop);
            cur = frames.Count > 0 ? frames.Pop() : new Frame();
        }

        /// <summary>Number of results PCall left.</summary>
        public int ResultCount { get { return LuaDLL.lua_gettop(L) - cur.errFunc; } }

        // ---- arguments
        void Arg() { cur.argCount++; }
        public void Push(object o) { ToLua.Push(L, o); Arg(); }
        public void Push(double n) { LuaDLL.lua_pushnumber(L, n); Arg(); }
        public void Push(float n) { LuaDLL.lua_pushnumber(L, n); Arg(); }
        public void Push(int n) { LuaDLL.lua_pushinteger(L, n); Arg(); }
        public void Push(uint n) { LuaDLL.lua_pushinteger(L, n); Arg(); }
        public void Push(long n) { LuaDLL.lua_pushinteger(L, n); Arg(); }
        public void Push(ulong n) { LuaDLL.tolua_pushuint64(L, n); Arg(); }
        public void Push(short n) { LuaDLL.lua_pushinteger(L, n); Arg(); }
        public void Push(byte n) { LuaDLL.lua_pushinteger(L, n); Arg(); }
        public void Push(bool b) { LuaDLL.lua_pushboolean(L, b); Arg(); }
        public void Push(string s) { LuaDLL.lua_pushstring(L, s); Arg(); }
        public void Push(byte[] buffer) { ToLua.Push(L, buffer); Arg(); }
        public void Push(IntPtr p) { LuaDLL.lua_pushlightuserdata(L, p); Arg(); }
        public void Push(LuaBaseRef r) { ToLua.Push(L, r); Arg(); }
        public void Push(UnityEngine.Object o) { ToLua.Push(L, o); Arg(); }
        public void Push(Type t) { ToLua.Push(L, t); Arg(); }
        public void Push(Enum e) { ToLua.Push(L, e); Arg(); }
        public void Push(Array a) { ToLua.Push(L, a); Arg(); }
        public void Push(Delegate d) { ToLua.Push(L, d); Arg(); }
        public void Push(Vector2 v) { ToLua.Push(L, v); Arg(); }
        public void Push(Vector3 v) { ToLua.Push(L, v); Arg(); }
        public void Push(Vector4 v) { ToLua.Push(L, v); Arg(); }
        public void Push(Quaternion q) { ToLua.Push(L, q); Arg(); }
        public void Push(Color c) { ToLua.Push(L, c); Arg(); }
        public void PushGeneric<T>(T v) { ToLua.Push(L, v); Arg(); }
        public void PushArgs(object[] args)
        {
            if (args == null) return;
            for (int i = 0; i < args.Length; i++) Push(args[i]);
        }

        // ---- results, read in order
        int Next() { return cur.readIndex++; }
        public double CheckNumber() { return LuaDLL.luaL_checknumber(L, Next()); }
        public bool CheckBoolean() { return LuaDLL.luaL_checkboolean(L, Next()); }
        public string CheckString() { return ToLua.CheckString(L, Next()); }
        public object CheckObject(Type t) { return ToLua.CheckObject(L, Next(), t); }

        // ---- one-go calls
        /// <summary>Calls with the arguments and returns every result (numbers as double).</summary>
        public object[] Call(params object[] args)
        {
            BeginPCall();
            PushArgs(args);
            PCall();
            int n = ResultCount;
            object[] ret = new object[n];
            for (int i = 0; i < n; i++) ret[i] = ToLua.ToVarObject(L, cur.readIndex + i);
            EndPCall();
            return ret;
        }

        public void Call<T1>(T1 a1) { BeginPCall(); PushGeneric(a1); PCall(); EndPCall(); }
        public void Call<T1, T2>(T1 a1, T2 a2) { BeginPCall(); PushGeneric(a1); PushGeneric(a2); PCall(); EndPCall(); }
        public void Call<T1, T2, T3>(T1 a1, T2 a2, T3 a3) { BeginPCall(); PushGeneric(a1); PushGeneric(a2); PushGeneric(a3); PCall(); EndPCall(); }
        public void Call<T1, T2, T3, T4>(T1 a1, T2 a2, T3 a3, T4 a4) { BeginPCall(); PushGeneric(a1); PushGeneric(a2); PushGeneric(a3); PushGeneric(a4); PCall(); EndPCall(); }
        public void Call<T1, T2, T3, T4, T5>(T1 a1, T2 a2, T3 a3, T4 a4, T5 a5) { BeginPCall(); PushGeneric(a1); PushGeneric(a2); PushGeneric(a3); PushGeneric(a4); PushGeneric(a5); PCall(); EndPCall(); }
    }
}
