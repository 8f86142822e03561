/*
 * Exposes SandyDOTweenQueue to Lua through ToLua: Register declares the class with
 * SandyDOTweenBase as its Lua base and binds each Lua name to a static callback here. For methods,
 * every callback reads the queue instance from stack index 1 and its arguments from the following
 * indices. It then calls the matching C# member and returns the number of values it pushed back.
 * Wrong argument counts or types raise a Lua error, and any C# exception is caught and turned into
 * a Lua error by toluaL_exception. The Sequence returned by the timeline methods is discarded, so
 * Lua callers get no value back and cannot chain calls.
 */
using System;
using DG.Tweening;
using LuaInterface;
using UnityEngine;

public class SandyDOTweenQueueWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(SandyDOTweenQueue), typeof(SandyDOTweenBase), null);
        L.RegFunction("play", play);
        L.RegFunction("playForward", playForward);
        L.RegFunction("pause", pause);
        L.RegFunction("resume", resume);
        L.RegFunction("addChildTween", addChildTween);
        L.RegFunction("Append", Append);
        L.RegFunction("AppendCallback", AppendCallback);
        L.RegFunction("AppendInterval", AppendInterval);
        L.RegFunction("InsertCallback", InsertCallback);
        L.RegFunction("Join", Join);
        L.RegFunction("Insert", Insert);
        L.RegFunction("Prepend", Prepend);
        L.RegFunction("PrependCallback", PrependCallback);
        L.RegFunction("PrependInterval", PrependInterval);
        // New is the Lua-side constructor, called on the class with no instance argument.
        L.RegFunction("New", _CreateSandyDOTweenQueue);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }

    private static SandyDOTweenQueue Self(IntPtr L)
    {
        // Checks that argument 1 is a SandyDOTweenQueue and raises a Lua error otherwise; every
        // instance callback gets its receiver through here.
        return (SandyDOTweenQueue)ToLua.CheckObject<SandyDOTweenQueue>(L, 1);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateSandyDOTweenQueue(IntPtr L)
    {
        try
        {
            // The constructor has no self argument, so argument 1 is the GameObject and argument 2
            // the duration, and missing ones keep the C# defaults. New() gives a null GameObject
            // and duration 1, New(go) keeps duration 1, New(go, 2.5) sets 2.5, and three or more
            // arguments are rejected.
            int count = LuaDLL.lua_gettop(L);
            if (count > 2)
                return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SandyDOTweenQueue.New");

            GameObject go = null;
            float duration = 1f;
            if (count >= 1)
                go = (GameObject)ToLua.CheckObject(L, 1, typeof(GameObject));
            if (count == 2)
                duration = (float)LuaDLL.luaL_checknumber(L, 2);

            ToLua.PushObject(L, new SandyDOTweenQueue(go, duration));
            // One value, the new queue, was pushed onto the stack.
            return 1;
        }
        catch (Exception e)
        {
            // Any C# exception from the checks or the constructor becomes a Lua error here instead
            // of crossing back into the Lua runtime.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int play(IntPtr L)
    {
        try
        {
            // The count includes the queue itself, so play takes no further arguments.
            ToLua.CheckArgsCount(L, 1);
            Self(L).play();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int playForward(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Self(L).playForward();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int pause(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Self(L).pause();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int resume(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Self(L).resume();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int addChildTween(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            SandyDOTweenQueue queue = Self(L);
            // Argument 2 may be any SandyDOTweenBase subclass. It is only queued here, and its
            // Tween is not built until the next play or playForward.
            SandyDOTweenBase child = (SandyDOTweenBase)ToLua.CheckObject<SandyDOTweenBase>(L, 2);
            queue.addChildTween(child);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Append(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);
            // Overloads are resolved at run time: with exactly two arguments a raw Tween is tried
            // before a SandyDOTweenBase. An argument matching neither, or any other count, raises
            // an error.
            if (count == 2 && TypeChecker.CheckTypes<Tween>(L, 2))
            {
                SandyDOTweenQueue queue = Self(L);
                queue.Append((Tween)ToLua.ToObject(L, 2));
                return 0;
            }
            if (count == 2 && TypeChecker.CheckTypes<SandyDOTweenBase>(L, 2))
            {
                SandyDOTweenQueue queue = Self(L);
                queue.Append((SandyDOTweenBase)ToLua.ToObject(L, 2));
                return 0;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to method: SandyDOTweenQueue.Append");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int AppendCallback(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            SandyDOTweenQueue queue = Self(L);
            // Argument 2 must convert to a TweenCallback; the sequence invokes it when playback
            // reaches the point after everything appended before it.
            TweenCallback callback = (TweenCallback)ToLua.CheckDelegate<TweenCallback>(L, 2);
            queue.AppendCallback(callback);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int AppendInterval(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            SandyDOTweenQueue queue = Self(L);
            // The interval becomes an empty gap of that many seconds after everything appended so
            // far.
            float interval = (float)LuaDLL.luaL_checknumber(L, 2);
            queue.AppendInterval(interval);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int InsertCallback(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            SandyDOTweenQueue queue = Self(L);
            // The position is a time in seconds on the sequence timeline at which the callback
            // fires, independent of the appended items.
            float position = (float)LuaDLL.luaL_checknumber(L, 2);
            TweenCallback callback = (TweenCallback)ToLua.CheckDelegate<TweenCallback>(L, 3);
            queue.InsertCallback(position, callback);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Join(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);
            // Join tests the types in the opposite order from Append, checking SandyDOTweenBase
            // first; the first match decides which overload runs.
            if (count == 2 && TypeChecker.CheckTypes<SandyDOTweenBase>(L, 2))
            {
                SandyDOTweenQueue queue = Self(L);
                queue.Join((SandyDOTweenBase)ToLua.ToObject(L, 2));
                return 0;
            }
            if (count == 2 && TypeChecker.CheckTypes<Tween>(L, 2))
            {
                SandyDOTweenQueue queue = Self(L);
                queue.Join((Tween)ToLua.ToObject(L, 2));
                return 0;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to method: SandyDOTweenQueue.Join");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Insert(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            SandyDOTweenQueue queue = Self(L);
            float position = (float)LuaDLL.luaL_checknumber(L, 2);
            // CheckObject raises a Lua error if argument 3 is not a Tween, before anything is
            // inserted.
            Tween inserted = (Tween)ToLua.CheckObject<Tween>(L, 3);
            queue.Insert(position, inserted);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Prepend(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            SandyDOTweenQueue queue = Self(L);
            // The prepended Tween goes at the start of the sequence and pushes everything already
            // in it later by its duration.
            Tween prepended = (Tween)ToLua.CheckObject<Tween>(L, 2);
            queue.Prepend(prepended);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int PrependCallback(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            SandyDOTweenQueue queue = Self(L);
            TweenCallback callback = (TweenCallback)ToLua.CheckDelegate<TweenCallback>(L, 2);
            queue.PrependCallback(callback);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int PrependInterval(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            SandyDOTweenQueue queue = Self(L);
            // Like AppendInterval, but the gap is added at the start, delaying the items already
            // in the sequence.
            float interval = (float)LuaDLL.luaL_checknumber(L, 2);
            queue.PrependInterval(interval);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
