/*
 * Calls global Lua functions by name through the shared LuaScriptMgr instance and hands back their
 * results as C# values. Every public wrapper takes the same path. cacheFun resolves the function,
 * and when that gives null (Lua not initialised, no manager, or the manager returns null) the
 * wrapper returns false, string.Empty, 0, null or nothing instead of calling Lua. Otherwise it
 * opens a protected call with BeginPCall, pushes its arguments in declaration order, runs PCall,
 * reads at most one return value with a Check method and closes the frame with EndPCall. The
 * trailing scene argument of each wrapper goes only to cacheFun and is never pushed to Lua, and
 * every member of the class is static.
 */
using LuaInterface;
using System;
using UnityEngine;

public class SandyCallLuaTool
{
    public static bool cacheEnabled = true;

    /// <summary>
    /// Read from LuaScriptMgr.Instance on every access rather than stored, so a manager created or
    /// replaced after this class is first used is still picked up.
    /// </summary>
    private static LuaScriptMgr mgr
    {
        get
        {
            return LuaScriptMgr.Instance;
        }
    }

    /// <summary>
    /// Returns false and writes an error log when the scene key is null or empty; any other string,
    /// even whitespace, passes.
    /// </summary>
    private static bool check(string s1)
    {
        if (string.IsNullOrEmpty(s1))
        {
            SandyDebug.LogError("lua scene is null");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Resolution runs on every call and no lookup table is kept here. It returns null while
    /// SandyEngConfig.luaInit is false, without touching the manager, then null if
    /// LuaScriptMgr.Instance is null, and otherwise whatever GetLuaFunction returns for funName.
    /// Callers treat null as "skip the call", so a function requested before Lua starts is not run
    /// and no error is raised.
    /// </summary>
    private static LuaFunction cacheFun(string funName, string scene)
    {
        if (!SandyEngConfig.luaInit)
        {
            return null;
        }

        if (mgr == null)
        {
            return null;
        }

        return mgr.GetLuaFunction(funName);
    }

    public static void addCacheFun(LuaFunction func, string scene)
    {
        if (false == check(scene))
        {
            return;
        }
    }

    private static void beforeCall(LuaFunction func)
    {
    }

    private static void afterCall()
    {
    }

    /// <summary>
    /// Calls a Lua function with no arguments and returns its result as a bool. False comes back
    /// both when the function cannot be resolved and when Lua returns false, so callers cannot tell
    /// the two apart.
    /// </summary>
    public static bool callLuaReBool(string funName, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return false;
        }

        // BeginPCall opens the frame that the pushes, PCall and the result read all work in; each
        // wrapper pairs it with exactly one EndPCall on the same LuaFunction.
        fun.BeginPCall();
        fun.PCall();
        // CheckBoolean reads the value PCall left on the Lua stack, so it has to run before
        // EndPCall closes the frame.
        bool re = fun.CheckBoolean();
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// The int becomes the first Lua parameter; the scene key is used only to resolve the function.
    /// </summary>
    public static bool callLuaReBool(string funName, int n1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return false;
        }

        fun.BeginPCall();
        fun.Push(n1);
        fun.PCall();
        bool re = fun.CheckBoolean();
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// Arguments reach Lua in push order, here the int and then the string.
    /// </summary>
    public static bool callLuaReBool(string funName, int n1, string s1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return false;
        }

        fun.BeginPCall();
        fun.Push(n1);
        fun.Push(s1);
        fun.PCall();
        bool re = fun.CheckBoolean();
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// Pushes two ints and a float in parameter order before the call.
    /// </summary>
    public static bool callLuaReBool(string funName, int n1, int s1, float f1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return false;
        }

        fun.BeginPCall();
        fun.Push(n1);
        fun.Push(s1);
        fun.Push(f1);
        fun.PCall();
        bool re = fun.CheckBoolean();
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// String results fall back to string.Empty, not null, when the function cannot be resolved, so
    /// callers need no null test on that path.
    /// </summary>
    public static string callLuaReStr(string funName, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return string.Empty;
        }

        fun.BeginPCall();
        fun.PCall();
        string re = fun.CheckString();
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// The same call without a scene key, for callers that have none (PrintProfile).
    /// </summary>
    public static string callLuaReStr(string funName)
    {
        return callLuaReStr(funName, string.Empty);
    }

    /// <summary>
    /// One string argument, then the same result handling as the overload without arguments.
    /// </summary>
    public static string callLuaReStr(string funName, string s1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return string.Empty;
        }

        fun.BeginPCall();
        fun.Push(s1);
        fun.PCall();
        string re = fun.CheckString();
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// Both bools are pushed in order before the call.
    /// </summary>
    public static string callLuaReStr(string funName, bool b1, bool b2, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return string.Empty;
        }

        fun.BeginPCall();
        fun.Push(b1);
        fun.Push(b2);
        fun.PCall();
        string re = fun.CheckString();
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// An int and then a string are pushed, and the result is read with CheckString like the other
    /// string wrappers.
    /// </summary>
    public static string callLuaReStr(string funName, int b1, string b2, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return string.Empty;
        }

        fun.BeginPCall();
        fun.Push(b1);
        fun.Push(b2);
        fun.PCall();
        string re = fun.CheckString();
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// Three arguments pushed as int, string, int in that order.
    /// </summary>
    public static string callLuaReStr(string funName, int b1, string b2, int n2, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return string.Empty;
        }

        fun.BeginPCall();
        fun.Push(b1);
        fun.Push(b2);
        fun.Push(n2);
        fun.PCall();
        string re = fun.CheckString();
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// Reads the Lua result as a double through CheckNumber and converts it to int. NaN becomes 0,
    /// and the cast then drops any fraction toward zero, so 3.9 gives 3 and -2.7 gives -2. The
    /// unresolved case returns 0 as well.
    /// </summary>
    public static int callLuaReInt(string funName, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return 0;
        }

        fun.BeginPCall();
        fun.PCall();
        var per = fun.CheckNumber();
        // Casting NaN to int has no defined result in C#, so it is replaced by 0 before the cast.
        if (double.IsNaN(per))
        {
            per = 0;
        }
        // C# casts truncate rather than round, so a Lua result of 0.99 comes back as 0.
        int re = (int)per;
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// Same int conversion as above, with one int argument pushed first.
    /// </summary>
    public static int callLuaReInt(string funName, int m1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return 0;
        }

        fun.BeginPCall();
        fun.Push(m1);
        fun.PCall();
        var per = fun.CheckNumber();
        if (double.IsNaN(per))
        {
            per = 0;
        }
        int re = (int)per;
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// Takes a string argument instead of an int; the result still goes through the NaN check and
    /// the truncating cast.
    /// </summary>
    public static int callLuaReInt(string funName, string m1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return 0;
        }

        fun.BeginPCall();
        fun.Push(m1);
        fun.PCall();
        var per = fun.CheckNumber();
        if (double.IsNaN(per))
        {
            per = 0;
        }
        int re = (int)per;
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// Pushes the int and then the string.
    /// </summary>
    public static int callLuaReInt(string funName, int m1, string s1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return 0;
        }

        fun.BeginPCall();
        fun.Push(m1);
        fun.Push(s1);
        fun.PCall();
        var per = fun.CheckNumber();
        if (double.IsNaN(per))
        {
            per = 0;
        }
        int re = (int)per;
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// Same steps as the int version, but the double is cast to long, which holds whole values such
    /// as 5000000000 that lie beyond the int range.
    /// </summary>
    public static long callLuaReLong(string funName, int m1, string s1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return 0;
        }

        fun.BeginPCall();
        fun.Push(m1);
        fun.Push(s1);
        fun.PCall();
        var per = fun.CheckNumber();
        if (double.IsNaN(per))
        {
            per = 0;
        }
        long re = (long)per;
        fun.EndPCall();
        return re;
    }


    /// <summary>
    /// Two strings pushed in order, with the result handled as in the other int wrappers.
    /// </summary>
    public static int callLuaReInt(string funName, string m1, string s1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return 0;
        }

        fun.BeginPCall();
        fun.Push(m1);
        fun.Push(s1);
        fun.PCall();
        var per = fun.CheckNumber();
        if (double.IsNaN(per))
        {
            per = 0;
        }
        int re = (int)per;
        fun.EndPCall();
        return re;
    }


    /// <summary>
    /// An int and then two strings.
    /// </summary>
    public static int callLuaReInt(string funName, int m1, string s1, string s2, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return 0;
        }

        fun.BeginPCall();
        fun.Push(m1);
        fun.Push(s1);
        fun.Push(s2);
        fun.PCall();
        var per = fun.CheckNumber();
        if (double.IsNaN(per))
        {
            per = 0;
        }
        int re = (int)per;
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// Three ints pushed in order.
    /// </summary>
    public static int callLuaReInt(string funName, int m1, int s1, int n2, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return 0;
        }

        fun.BeginPCall();
        fun.Push(m1);
        fun.Push(s1);
        fun.Push(n2);
        fun.PCall();
        var per = fun.CheckNumber();
        if (double.IsNaN(per))
        {
            per = 0;
        }
        int re = (int)per;
        fun.EndPCall();
        return re;
    }


    /// <summary>
    /// An int and then a bool.
    /// </summary>
    public static int callLuaReInt(string funName, int m1, bool s1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return 0;
        }

        fun.BeginPCall();
        fun.Push(m1);
        fun.Push(s1);
        fun.PCall();

        var per = fun.CheckNumber();
        if (double.IsNaN(per))
        {
            per = 0;
        }
        int re = (int)per;
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// Here the bool comes first, followed by two ints, so the Lua side sees the bool as its first
    /// parameter.
    /// </summary>
    public static int callLuaReInt(string funName, bool s1, int m1, int n2, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return 0;
        }

        fun.BeginPCall();
        fun.Push(s1);
        fun.Push(m1);
        fun.Push(n2);
        fun.PCall();

        var per = fun.CheckNumber();
        if (double.IsNaN(per))
        {
            per = 0;
        }
        int re = (int)per;
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// Float results start from the same double with NaN mapped to 0 and are then narrowed to
    /// float, which keeps roughly seven significant digits: 1.23456789 becomes 1.2345679.
    /// </summary>
    public static float callLuaReFloat(string funName, int m1, string s1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return 0;
        }

        fun.BeginPCall();

        fun.Push(m1);
        fun.Push(s1);
        fun.PCall();

        var per = fun.CheckNumber();
        if (double.IsNaN(per))
        {
            per = 0;
        }
        float re = (float)per;
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// Pushes the float argument after the int and the string; the result handling matches the
    /// overload above.
    /// </summary>
    public static float callLuaReFloat(string funName, int m1, string s1, float f1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return 0;
        }

        fun.BeginPCall();

        fun.Push(m1);
        fun.Push(s1);
        fun.Push(f1);
        fun.PCall();

        var per = fun.CheckNumber();
        if (double.IsNaN(per))
        {
            per = 0;
        }
        float re = (float)per;
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// Its name ends in a lowercase f, unlike the other float wrappers, so calls must use that
    /// spelling. It pushes no arguments.
    /// </summary>
    public static float callLuaRefloat(string funName, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return 0;
        }
        fun.BeginPCall();
        fun.PCall();

        var per = fun.CheckNumber();
        if (double.IsNaN(per))
        {
            per = 0;
        }
        float re = (float)per;
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// Passes a ByteArray to Lua and returns the object Lua gives back as
    /// SandySocketReceiveDataProxy, or null when the function cannot be resolved.
    /// </summary>
    public static SandySocketReceiveDataProxy callLuaReObject(string funName, ByteArray obj, string scene, Type t)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return null;
        }

        fun.BeginPCall();
        fun.Push(obj);
        fun.PCall();
        // CheckObject is asked for SandySocketReceiveDataProxy, and the as cast yields null rather
        // than an exception if the returned object is not of that type.
        SandySocketReceiveDataProxy re = fun.CheckObject(typeof(SandySocketReceiveDataProxy)) as SandySocketReceiveDataProxy;
        fun.EndPCall();
        return re;
    }

    /// <summary>
    /// The void wrappers follow the same resolve-then-call path but read no result, and they
    /// bracket the call with beforeCall and afterCall. Neither hook runs when the function cannot
    /// be resolved.
    /// </summary>
    public static void callLua(string funName, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        // beforeCall gets the resolved function before the frame is opened, and afterCall runs
        // only after EndPCall, so both sit outside the Lua call.
        beforeCall(fun);

        fun.BeginPCall();
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// Two strings pushed in order; nothing is returned.
    /// </summary>
    public static void callLua(string funName, string s1, string s2, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(s1);
        fun.Push(s2);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// The argument's static type is object, so it goes through the object Push overload and
    /// reaches Lua as its runtime type.
    /// </summary>
    public static void callLua(string funName, object obj, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(obj);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// A string followed by an arbitrary object.
    /// </summary>
    public static void callLua(string funName, string s1, object obj, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(s1);
        fun.Push(obj);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// Because the middle parameter is typed string, a call with three string arguments binds here
    /// rather than to the object overload above.
    /// </summary>
    public static void callLua(string funName, string obj, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(obj);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// A single int argument.
    /// </summary>
    public static void callLua(string funName, int obj, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(obj);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// Two ints pushed in order.
    /// </summary>
    public static void callLua(string funName, int n1, int n2, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(n1);
        fun.Push(n2);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// An int and then a string.
    /// </summary>
    public static void callLua(string funName, int n1, string n2, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(n1);
        fun.Push(n2);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// Four arguments pushed as int, string, int, string, followed by the scene key.
    /// </summary>
    public static void callLua(string funName, int n1, string n2, int n3, string s2, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(n1);
        fun.Push(n2);
        fun.Push(n3);
        fun.Push(s2);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// A single bool.
    /// </summary>
    public static void callLua(string funName, bool obj, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(obj);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// An int and then a bool.
    /// </summary>
    public static void callLua(string funName, int s1, bool obj, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(s1);
        fun.Push(obj);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// A float and then a bool.
    /// </summary>
    public static void callLua(string funName, float s1, bool obj, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(s1);
        fun.Push(obj);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// Six arguments are pushed in parameter order: two bools, a float and three strings. The
    /// eighth parameter is the scene key.
    /// </summary>
    public static void callLua(string funName, bool s1, bool obj, float f1, string s2, string s3, string s4, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(s1);
        fun.Push(obj);
        fun.Push(f1);
        fun.Push(s2);
        fun.Push(s3);
        fun.Push(s4);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// Two ints and then a float.
    /// </summary>
    public static void callLua(string funName, int s1, int obj, float f1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(s1);
        fun.Push(obj);
        fun.Push(f1);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// An object, a string, an int and a string, then the scene key.
    /// </summary>
    public static void callLua(string funName, object s1, string obj, int f1, string s2, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(s1);
        fun.Push(obj);
        fun.Push(f1);
        fun.Push(s2);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// The same four arguments as the overload above, with pid pushed last, so Lua receives it as
    /// the fifth parameter.
    /// </summary>
    public static void callLua(string funName, object s1, string obj, int f1, string s2, int pid, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(s1);
        fun.Push(obj);
        fun.Push(f1);
        fun.Push(s2);
        fun.Push(pid);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// Passes a Lua table and a Lua function back into Lua together with a Unity object and a
    /// ResTempData, in that order.
    /// </summary>
    public static void callLua(string funName, LuaTable tab,LuaFunction tfunc, UnityEngine.Object go, ResTempData d, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(tab);
        fun.Push(tfunc);
        fun.Push(go);
        fun.Push(d);
        fun.PCall();
        fun.EndPCall();
        afterCall();
    }


    /// <summary>
    /// The fourth argument is typed UnityEngine.Object, so the Push overload is chosen for that
    /// static type, not for object.
    /// </summary>
    public static void callLua(string funName, object s1, string obj, object f1, UnityEngine.Object s2, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(s1);
        fun.Push(obj);
        fun.Push(f1);
        fun.Push(s2);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// An int, a string and a bool.
    /// </summary>
    public static void callLua(string funName, int s1, string obj, bool f1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(s1);
        fun.Push(obj);
        fun.Push(f1);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// An int, a string, an int and a bool.
    /// </summary>
    public static void callLua(string funName, int s1, string obj, int n2, bool f1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(s1);
        fun.Push(obj);
        fun.Push(n2);
        fun.Push(f1);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// An int, two strings and a bool.
    /// </summary>
    public static void callLua(string funName, int s1, string obj, string n2, bool f1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(s1);
        fun.Push(obj);
        fun.Push(n2);
        fun.Push(f1);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// An int and then three strings.
    /// </summary>
    public static void callLua(string funName, int s1, string obj, string n2, string f1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(s1);
        fun.Push(obj);
        fun.Push(n2);
        fun.Push(f1);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// An int and then four strings.
    /// </summary>
    public static void callLua(string funName, int s1, string obj, string n2, string f1, string f2, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(s1);
        fun.Push(obj);
        fun.Push(n2);
        fun.Push(f1);
        fun.Push(f2);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// An int, a string and an int.
    /// </summary>
    public static void callLua(string funName, int s1, string obj, int f1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(s1);
        fun.Push(obj);
        fun.Push(f1);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// An int and then two strings.
    /// </summary>
    public static void callLua(string funName, int s1, string obj, string f1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(s1);
        fun.Push(obj);
        fun.Push(f1);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// An int, a string and a float.
    /// </summary>
    public static void callLua(string funName, int s1, string obj, float f1, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(s1);
        fun.Push(obj);
        fun.Push(f1);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }
    /// <summary>
    /// An int, a Unity object and a ResTempData.
    /// </summary>
    public static void callLua(string funName, int n, UnityEngine.Object s1, ResTempData obj, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(n);
        fun.Push(s1);
        fun.Push(obj);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// A SandyComponent first, then a string and an int.
    /// </summary>
    public static void callLua(string funName, SandyComponent n, string s1, int obj, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(n);
        fun.Push(s1);
        fun.Push(obj);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// Two strings and then two objects.
    /// </summary>
    public static void callLua(string funName, string n, string s1, object obj, object obj2, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(n);
        fun.Push(s1);
        fun.Push(obj);
        fun.Push(obj2);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// An int and then an arbitrary object.
    /// </summary>
    public static void callLua(string funName, int n, object obj, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(n);
        fun.Push(obj);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// An int and then a float.
    /// </summary>
    public static void callLua(string funName, int n, float obj, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(n);
        fun.Push(obj);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// An int and then a SandyEvent.
    /// </summary>
    public static void callLua(string funName, int n, SandyEvent obj, string scene)
    {
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        fun.Push(n);
        fun.Push(obj);
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// For argument lists no typed overload fits. As in every wrapper the last argument is the
    /// scene key and is not passed on; the others are pushed in order through Push(object), so
    /// each reaches Lua as its runtime type.
    /// </summary>
    public static void callLua(string funName, params object[] args)
    {
        // A null args array is treated as empty, so n is 0 and no argument is pushed.
        int n = args == null ? 0 : args.Length;
        // The last entry counts as the scene key only if it is a string; any other type, or an
        // empty list, gives a null scene.
        string scene = n > 0 ? args[n - 1] as string : null;
        LuaFunction fun = cacheFun(funName, scene);
        if (fun == null)
        {
            return;
        }

        beforeCall(fun);

        fun.BeginPCall();
        // The bound n - 1 leaves out the scene key. For callLua("f", 1, 2.5, true, "s"), n is 4
        // and 1, 2.5 and true are pushed. With n at 0 the bound is -1 and the loop does not run.
        for (int i = 0; i < n - 1; i++)
        {
            fun.Push(args[i]);
        }
        fun.PCall();
        fun.EndPCall();

        afterCall();
    }

    /// <summary>
    /// Asks the Lua side to remove an entry by id, and only for positive ids.
    /// </summary>
    public static void removeByIdFromCS(int pid)
    {
        // Ids of 0 or below return without touching Lua, so removeByIdFromCS(0) does nothing.
        if (pid > 0)
        {
            callLua("LuaDataProxy.removeByIdFromCS", pid, SandySceneEnum.scene70);
        }
    }
}
