/*
 * Exposes SandyDOTweenScale to Lua through the ToLua binding. Register builds a Lua class table
 * based on SandyDOTweenBase, maps New to the two-argument constructor, and wires three methods and
 * four fields to static callbacks. Each callback reads its arguments from the Lua stack at L,
 * calls the C# object, pushes any result and returns how many values it pushed. Register must run
 * on a LuaState before Lua code can call SandyDOTweenScale.New or read these fields.
 */
using System;
using LuaInterface;

public class SandyDOTweenScaleWrap
{
	public static void Register(LuaState L)
	{
		// Passing SandyDOTweenBase as the base type lets Lua find members not registered here on
		// the base class's table.
		L.BeginClass(typeof(SandyDOTweenScale), typeof(SandyDOTweenBase), null);
		L.RegFunction("setUnscaledTime", new LuaCSFunction(setUnscaledTime));
		L.RegFunction("play", new LuaCSFunction(play));
		L.RegFunction("GetTween", new LuaCSFunction(GetTween));
		// New is the Lua-side constructor, so Lua creates instances with
		// SandyDOTweenScale.New(gameObject, number).
		L.RegFunction("New", new LuaCSFunction(_CreateSandyDOTweenScale));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("offsetX", new LuaCSFunction(get_offsetX), new LuaCSFunction(set_offsetX));
		L.RegVar("offsetY", new LuaCSFunction(get_offsetY), new LuaCSFunction(set_offsetY));
		L.RegVar("cacheCompPos", new LuaCSFunction(get_cacheCompPos), new LuaCSFunction(set_cacheCompPos));
		L.RegVar("worldSpace", new LuaCSFunction(get_worldSpace), new LuaCSFunction(set_worldSpace));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateSandyDOTweenScale(System.IntPtr L)
	{
		try
		{
			// Only exactly two stack arguments reach the constructor, so New(go) or New(go, 1, x)
			// fall through to the throw below.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
				// Both checks raise an error on a wrong type; the Lua double is narrowed to float,
				// so a value like 0.1 is stored as the nearest float.
				float arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
				SandyDOTweenScale obj = new SandyDOTweenScale(arg0, arg1);
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SandyDOTweenScale.New");
		}
		catch (Exception e)
		{
			// Converts any C# exception, including the failed type checks above, into a Lua error
			// instead of letting it escape the native callback.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setUnscaledTime(System.IntPtr L)
	{
		try
		{
			// Exactly one argument, the receiver, is allowed, so Lua must call
			// obj:setUnscaledTime() with colon syntax; returning 0 means nothing is pushed back.
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenScale obj = (SandyDOTweenScale)ToLua.CheckObject<SandyDOTweenScale>(L, 1);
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
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenScale obj = (SandyDOTweenScale)ToLua.CheckObject<SandyDOTweenScale>(L, 1);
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
			SandyDOTweenScale obj = (SandyDOTweenScale)ToLua.CheckObject<SandyDOTweenScale>(L, 1);
			// The tween is pushed as an object so Lua can keep working with it; returning 1 tells
			// Lua one result is on the stack.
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
	private static int get_offsetX(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Getters use the unchecked ToObject and a plain cast: a receiver of another type
			// throws InvalidCastException and a nil one throws on the field read, and both land in
			// the catch below.
			o = ToLua.ToObject(L, 1);
			SandyDOTweenScale obj = (SandyDOTweenScale)o;
			int ret = obj.offsetX;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// Passing o along with the message lets the reported error name a nil receiver rather
			// than show only the raw exception.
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
			SandyDOTweenScale obj = (SandyDOTweenScale)o;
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
			SandyDOTweenScale obj = (SandyDOTweenScale)o;
			// ret is a copy of the struct, so editing the pushed value in Lua changes nothing on
			// the object until it is written back through set_cacheCompPos.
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
	private static int get_worldSpace(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenScale obj = (SandyDOTweenScale)o;
			bool ret = obj.worldSpace;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index worldSpace on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_offsetX(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenScale obj = (SandyDOTweenScale)o;
			// The int cast truncates toward zero, so setting 2.9 stores 2 and -2.9 stores -2.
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
			SandyDOTweenScale obj = (SandyDOTweenScale)o;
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
			SandyDOTweenScale obj = (SandyDOTweenScale)o;
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			// The whole Vector3 field is replaced; there is no way here to change one component of
			// it in place.
			obj.cacheCompPos = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index cacheCompPos on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_worldSpace(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenScale obj = (SandyDOTweenScale)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.worldSpace = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index worldSpace on a nil value");
		}
	}
}
