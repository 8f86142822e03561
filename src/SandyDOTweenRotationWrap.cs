/*
 * Exposes SandyDOTweenRotation to Lua through ToLua, binding its methods, a New constructor and
 * getter/setter pairs for three public fields. Method callbacks check the receiver at index 1 and
 * require exact argument counts. Field accessors read the object at index 1 with ToObject and, for
 * setters, the value at index 2. Each callback turns C# exceptions into Lua errors, and each
 * accessor passes a message naming its field for the case where the object is nil.
 */
using System;
using DG.Tweening;
using LuaInterface;
using UnityEngine;

public class SandyDOTweenRotationWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(SandyDOTweenRotation), typeof(SandyDOTweenBase), null);
        L.RegFunction("setUnscaledTime", setUnscaledTime);
        L.RegFunction("play", play);
        L.RegFunction("GetTween", GetTween);
        L.RegFunction("New", _CreateSandyDOTweenRotation);
        L.RegFunction("__tostring", ToLua.op_ToString);
        // RegVar pairs a getter with a setter, so Lua reads and writes these fields as properties
        // of the object.
        L.RegVar("cacheCompPos", get_cacheCompPos, set_cacheCompPos);
        L.RegVar("worldSpace", get_worldSpace, set_worldSpace);
        L.RegVar("optionalRotationMode", get_optionalRotationMode, set_optionalRotationMode);
        L.EndClass();
    }

    private static SandyDOTweenRotation Self(IntPtr L)
    {
        return (SandyDOTweenRotation)ToLua.CheckObject<SandyDOTweenRotation>(L, 1);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateSandyDOTweenRotation(IntPtr L)
    {
        try
        {
            // Both arguments are required, the GameObject at 1 and the end value at 2; unlike the
            // queue's constructor there are no defaults.
            if (LuaDLL.lua_gettop(L) != 2)
                return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SandyDOTweenRotation.New");

            GameObject go = (GameObject)ToLua.CheckObject(L, 1, typeof(GameObject));
            float endVal = (float)LuaDLL.luaL_checknumber(L, 2);
            ToLua.PushObject(L, new SandyDOTweenRotation(go, endVal));
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int setUnscaledTime(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Self(L).setUnscaledTime();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int play(IntPtr L)
    {
        try
        {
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
    private static int GetTween(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Tween result = Self(L).GetTween();
            // Builds a new tween from the current settings, as play() does, and pushes it.
            ToLua.PushObject(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_cacheCompPos(IntPtr L)
    {
        object target = null;
        try
        {
            // ToObject does not check the type: a nil argument gives null, the field access then
            // throws, and the catch reports it with the nil-index message.
            target = ToLua.ToObject(L, 1);
            ToLua.Push(L, ((SandyDOTweenRotation)target).cacheCompPos);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index cacheCompPos on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_worldSpace(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            LuaDLL.lua_pushboolean(L, ((SandyDOTweenRotation)target).worldSpace);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index worldSpace on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_optionalRotationMode(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            RotateMode mode = ((SandyDOTweenRotation)target).optionalRotationMode;
            // Boxed as Enum so that the Enum overload of Push is chosen for the RotateMode value.
            ToLua.Push(L, (Enum)mode);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index optionalRotationMode on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_cacheCompPos(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            // Vector3 is a struct, so the field receives a copy of the converted value.
            Vector3 value = ToLua.ToVector3(L, 2);
            ((SandyDOTweenRotation)target).cacheCompPos = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index cacheCompPos on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_worldSpace(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            // Raises a Lua error if argument 2 is not accepted as a boolean, in which case the
            // field is left unchanged.
            bool value = LuaDLL.luaL_checkboolean(L, 2);
            ((SandyDOTweenRotation)target).worldSpace = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index worldSpace on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_optionalRotationMode(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            // Argument 2 must be a RotateMode value; a mismatched type raises a Lua error before
            // the field is written.
            RotateMode value = (RotateMode)ToLua.CheckObject(L, 2, typeof(RotateMode));
            ((SandyDOTweenRotation)target).optionalRotationMode = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index optionalRotationMode on a nil value");
        }
    }
}
