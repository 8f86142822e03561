/*
 * Exposes the static loader functions of BundleGroupLoaderTask to Lua through the ToLua runtime.
 * Register binds each Lua name to a static callback. Each callback reads its arguments from the
 * Lua stack, calls the matching static method, pushes any result and returns how many values it
 * pushed. Any exception is turned into a Lua error by toluaL_exception, so C# failures show up on
 * the Lua side instead of escaping into native code.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;




/// <summary>
/// Lua binding for BundleGroupLoaderTask, registered as a subclass of RalreLinMonoBehaviour.
/// </summary>
public class BundleGroupLoaderTaskWrap
{
	public static void Register(LuaState L)
	{
		// Register must run while the LuaState is open for binding, because every RegFunction call
		// goes into the class opened by BeginClass until EndClass.
		L.BeginClass(typeof(BundleGroupLoaderTask), typeof(RalreLinMonoBehaviour));
		L.RegFunction("newLoader", newLoader);
		L.RegFunction("removeLoaderByMyself", removeLoaderByMyself);
		L.RegFunction("removeLoader", removeLoader);
		L.RegFunction("logs", logs);
		L.RegFunction("New", _CreateBundleGroupLoaderTask);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute lets ahead-of-time compiled Unity builds, such as IL2CPP,
	/// call this static method from native Lua code. Lua's New accepts only zero arguments; any
	/// other count raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBundleGroupLoaderTask(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				BundleGroupLoaderTask obj = new BundleGroupLoaderTask();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: BundleGroupLoaderTask.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Expects exactly one ResTempData argument and returns the new BundleGroupLoader to Lua as an
	/// object reference.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int newLoader(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ResTempData arg0  = (ResTempData)ToLua.CheckObject(L, 1, typeof(ResTempData));
			BundleGroupLoader o = BundleGroupLoaderTask.newLoader(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one string key and returns nothing to Lua, so the function yields zero values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int removeLoaderByMyself(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			BundleGroupLoaderTask.removeLoaderByMyself(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Dispatches on argument count to mimic an optional parameter: removeLoader(key) is the same
	/// as removeLoader(key, false). Calls with zero or with three or more arguments raise a Lua
	/// error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int removeLoader(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

		    if(count == 1)
			{
				string arg0 = ToLua.CheckString(L, 1);
				BundleGroupLoaderTask.removeLoader(arg0, false);
				return 0;
			}
			else if(count == 2)
			{
				string arg0 = ToLua.CheckString(L, 1);
				bool arg1 = LuaDLL.luaL_checkboolean(L, 2);
				BundleGroupLoaderTask.removeLoader(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: BundleGroupLoaderTask.removeLoader");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes no arguments and pushes the List&lt;string&gt; returned by BundleGroupLoaderTask.logs
	/// as a single value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int logs(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			List<string> o = BundleGroupLoaderTask.logs();
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
