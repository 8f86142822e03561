/*
 * Binds SandyDOTweenShake to Lua with the same ToLua pattern as the scale wrapper. Register
 * creates a Lua class inheriting SandyDOTweenBase's table, maps New to the (GameObject, number)
 * constructor, and exposes play, setUnscaledTime, GetTween and eight fields through getter and
 * setter callbacks. Every callback takes its receiver from stack slot 1 and, for setters, the new
 * value from slot 2, converting between Lua numbers, booleans, enum and Vector3 values and the C#
 * field types. Failures become Lua errors through toluaL_exception, and the field callbacks also
 * pass the receiver so a nil object gets the indexing message.
 */
using System;
using LuaInterface;

public class SandyDOTweenShakeWrap
{
	public static void Register(LuaState L)
	{
		// The base type is SandyDOTweenBase, so Lua lookups that miss the members registered below
		// continue on the base class's table.
		L.BeginClass(typeof(SandyDOTweenShake), typeof(SandyDOTweenBase), null);
		L.RegFunction("setUnscaledTime", new LuaCSFunction(setUnscaledTime));
		L.RegFunction("play", new LuaCSFunction(play));
		L.RegFunction("GetTween", new LuaCSFunction(GetTween));
		// Lua constructs instances as SandyDOTweenShake.New(gameObject, number); there is no other
		// overload.
		L.RegFunction("New", new LuaCSFunction(_CreateSandyDOTweenShake));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("shakeType", new LuaCSFunction(get_shakeType), new LuaCSFunction(set_shakeType));
		L.RegVar("fromAnchor", new LuaCSFunction(get_fromAnchor), new LuaCSFunction(set_fromAnchor));
		L.RegVar("offsetX", new LuaCSFunction(get_offsetX), new LuaCSFunction(set_offsetX));
		L.RegVar("offsetY", new LuaCSFunction(get_offsetY), new LuaCSFunction(set_offsetY));
		L.RegVar("cacheCompPos", new LuaCSFunction(get_cacheCompPos), new LuaCSFunction(set_cacheCompPos));
		L.RegVar("vibrato", new LuaCSFunction(get_vibrato), new LuaCSFunction(set_vibrato));
		L.RegVar("randomness", new LuaCSFunction(get_randomness), new LuaCSFunction(set_randomness));
		L.RegVar("fadeOut", new LuaCSFunction(get_fadeOut), new LuaCSFunction(set_fadeOut));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateSandyDOTweenShake(System.IntPtr L)
	{
		try
		{
			// Any argument count other than two, including zero, skips construction and raises the
			// "invalid arguments" error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
				// A non-GameObject first argument or a non-number second one raises an error here,
				// and the number is narrowed from double to float.
				float arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
				SandyDOTweenShake obj = new SandyDOTweenShake(arg0, arg1);
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SandyDOTweenShake.New");
		}
		catch (Exception e)
		{
			// Wraps every C# exception from the constructor or the checks as a Lua error rather
			// than letting it leave the callback.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setUnscaledTime(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount rejects calls with extra arguments, and CheckObject rejects a
			// receiver that is not a SandyDOTweenShake, so Lua must use obj:setUnscaledTime().
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)ToLua.CheckObject<SandyDOTweenShake>(L, 1);
			obj.setUnscaledTime();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int play(System.IntPtr L)
	{
		try
		{
			// Same one-argument rule as setUnscaledTime; play pushes nothing, so a Lua caller gets
			// no return value.
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)ToLua.CheckObject<SandyDOTweenShake>(L, 1);
			obj.play();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTween(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)ToLua.CheckObject<SandyDOTweenShake>(L, 1);
			// Whatever Tween the object returns is pushed as a single result for Lua to hold and
			// control.
			DG.Tweening.Tween o = obj.GetTween();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_shakeType(System.IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject does no type check, so a wrong receiver fails at the cast on the next line
			// and a nil one fails on the field read, both handled in the catch.
			o = ToLua.ToObject(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)o;
			SandyDOTweenShake.ShakeType ret = obj.shakeType;
			// The enum is pushed through ToLua's enum handling, so Lua receives a ShakeType value
			// rather than a raw field reference.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// The receiver o is handed over so that a nil object produces the "attempt to index"
			// message for this field.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index shakeType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fromAnchor(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)o;
			bool ret = obj.fromAnchor;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fromAnchor on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_offsetX(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)o;
			int ret = obj.offsetX;
			// offsetX and offsetY are int fields and go to Lua as integers, so Lua reads whole
			// numbers back.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index offsetX on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_offsetY(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)o;
			int ret = obj.offsetY;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index offsetY on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cacheCompPos(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)o;
			UnityEngine.Vector3 ret = obj.cacheCompPos;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index cacheCompPos on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_vibrato(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)o;
			// vibrato goes to Lua as an integer, matching the int field.
			int ret = obj.vibrato;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index vibrato on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_randomness(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)o;
			float ret = obj.randomness;
			// The float is widened to a Lua double, which is exact, so reading randomness returns
			// the stored float value unchanged.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index randomness on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fadeOut(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)o;
			bool ret = obj.fadeOut;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fadeOut on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_shakeType(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)o;
			// The value in slot 2 must pass ToLua's check for ShakeType; anything that fails the
			// check raises an error and the field is left as it was.
			SandyDOTweenShake.ShakeType arg0 = (SandyDOTweenShake.ShakeType)ToLua.CheckObject(L, 2, typeof(SandyDOTweenShake.ShakeType));
			obj.shakeType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index shakeType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fromAnchor(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.fromAnchor = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fromAnchor on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_offsetX(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)o;
			// The int cast drops the fraction toward zero: 3.7 becomes 3 and -3.7 becomes -3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.offsetX = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index offsetX on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_offsetY(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.offsetY = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index offsetY on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cacheCompPos(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)o;
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			// The new Vector3 from slot 2 replaces the whole cached position in one assignment.
			obj.cacheCompPos = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index cacheCompPos on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_vibrato(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)o;
			// vibrato uses the same truncation, so setting 10.9 stores 10.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.vibrato = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index vibrato on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_randomness(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)o;
			// The Lua double is narrowed to float, so randomness may keep only the nearest float
			// to the number given.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.randomness = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index randomness on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fadeOut(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenShake obj = (SandyDOTweenShake)o;
			// The flag comes from luaL_checkboolean rather than a plain read of the Lua value, and
			// is assigned straight to fadeOut.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.fadeOut = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fadeOut on a nil value");
		}
	}
}
