// Stand-in of ToLua's small shared types (namespace LuaInterface): the C function delegate, the
// callback attribute, stack indexes, value types, GC options, the exception and the logger.
using System;

namespace LuaInterface
{
    /// <summary>A C# function that Lua calls: reads its arguments from L, pushes results, returns their count.</summary>
    public delegate int LuaCSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public Type type;
        public MonoPInvokeCallbackAttribute(Type t) { type = t; }
    }

    /// <summary>Pseudo-indexes as the Lua 5.1 API names them; LuaDLL maps GLOBALSINDEX onto 5.4's globals table.</summary>
    public static class LuaIndexes
    {
        public const int LUA_REGISTRYINDEX = -1001000;   // Lua 5.4: -LUAI_MAXSTACK - 1000
        public const int LUA_ENVIRONINDEX = -10001;
        public const int LUA_GLOBALSINDEX = -10002;
    }

    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    public enum LuaGCOptions
    {
        LUA_GCSTOP = 0,
        LUA_GCRESTART = 1,
        LUA_GCCOLLECT = 2,
        LUA_GCCOUNT = 3,
        LUA_GCCOUNTB = 4,
        LUA_GCSTEP = 5,
        LUA_GCSETPAUSE = 6,
        LUA_GCSETSTEPMUL = 7,
    }

    /// <summary>A Lua error seen from C#, or a C# error on its way to become a Lua error.</summary>
    public class LuaException : Exception
    {
        public LuaException(string msg, Exception e = null, int skip = 1) : base(msg, e) { }
    }

    /// <summary>ToLua's logger: hands on to UnityEngine.Debug.</summary>
    public static class Debugger
    {
        public static bool useLog = true;

        static string Format(string fmt, object[] args)
        {
            if (args == null || args.Length == 0) return fmt;
            try { return string.Format(fmt, args); } catch (FormatException) { return fmt + " " + string.Join(" ", args); }
        }
        public static void Log(string fmt, params object[] args) { if (useLog) UnityEngine.Debug.Log(Format(fmt, args)); }
        public static void LogError(string str) { UnityEngine.Debug.LogError(str); }
    }
}
