/*
 * Exposes the static API of UGUIstatistics to Lua through ToLua. Register maps each Lua name to a
 * callback below and maps the static field toggle_1 to a getter and setter pair. No method
 * callback takes an instance, so arguments start at stack slot 1 and go straight to the static
 * UGUIstatistics methods. Most callbacks require an exact argument count, while addAtlasTotal and
 * addCommonAtlas choose between two overloads by count. Each callback returns how many values it
 * pushed and turns any caught exception into a Lua error.
 */
using LuaInterface;
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UGUIstatisticsWrap
{
	public static void Register(LuaState L)
	{
		// Opens the Lua class table with System.Object as its base. All registrations must fall
		// between this call and EndClass.
		L.BeginClass(typeof(UGUIstatistics), typeof(System.Object), null);
		L.RegFunction("addAtlas", new LuaCSFunction(UGUIstatisticsWrap.addAtlas));
		L.RegFunction("addAtlasTotal", new LuaCSFunction(UGUIstatisticsWrap.addAtlasTotal));
		L.RegFunction("addCommonAtlas", new LuaCSFunction(UGUIstatisticsWrap.addCommonAtlas));
		L.RegFunction("logs", new LuaCSFunction(UGUIstatisticsWrap.logs));
		L.RegFunction("removeAtlasTotal", new LuaCSFunction(UGUIstatisticsWrap.removeAtlasTotal));
		L.RegFunction("getAtlas", new LuaCSFunction(UGUIstatisticsWrap.getAtlas));
		L.RegFunction("removeAtlas", new LuaCSFunction(UGUIstatisticsWrap.removeAtlas));
		L.RegFunction("checkatlasCache", new LuaCSFunction(UGUIstatisticsWrap.checkatlasCache));
		L.RegFunction("addAtlasByScene", new LuaCSFunction(UGUIstatisticsWrap.addAtlasByScene));
		L.RegFunction("isCommonAtlas", new LuaCSFunction(UGUIstatisticsWrap.isCommonAtlas));
		L.RegFunction("disposeAtlasByScene", new LuaCSFunction(UGUIstatisticsWrap.disposeAtlasByScene));
		L.RegFunction("Update", new LuaCSFunction(UGUIstatisticsWrap.Update));
		L.RegFunction("addCacheAtlas", new LuaCSFunction(UGUIstatisticsWrap.addCacheAtlas));
		L.RegFunction("removeCacheAtlas", new LuaCSFunction(UGUIstatisticsWrap.removeCacheAtlas));
		L.RegFunction("inCacheAtlas", new LuaCSFunction(UGUIstatisticsWrap.inCacheAtlas));
		L.RegFunction("setImageSprite", new LuaCSFunction(UGUIstatisticsWrap.setImageSprite));
		// New still builds a UGUIstatistics instance, while the functions registered above are all
		// static calls.
		L.RegFunction("New", new LuaCSFunction(_CreateUGUIstatistics));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// toggle_1 is registered as a variable, so Lua reads and assigns it like a field backed by
		// the static UGUIstatistics.toggle_1.
		L.RegVar("toggle_1", new LuaCSFunction(get_toggle_1), new LuaCSFunction(set_toggle_1));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUGUIstatistics(IntPtr L)
	{
		int result;
		try
		{
			// The constructor accepts only zero arguments, and any other count raises a Lua error.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				UGUIstatistics o = new UGUIstatistics();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UGUIstatistics.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addAtlas(IntPtr L)
	{
		int result;
		try
		{
			// Both arguments are required and type-checked in order: slot 1 must be a UIAtlas and
			// slot 2 a ResTempData.
			ToLua.CheckArgsCount(L, 2);
			UIAtlas atlas = (UIAtlas)ToLua.CheckObject<UIAtlas>(L, 1);
			ResTempData resDatas = (ResTempData)ToLua.CheckObject<ResTempData>(L, 2);
			UGUIstatistics.addAtlas(atlas, resDatas);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addAtlasTotal(IntPtr L)
	{
		int result;
		try
		{
			// The overload is chosen by count only. With one argument it must be a ResTempData,
			// and with two they must be a Texture2D followed by an atlas name. For example,
			// addAtlasTotal(tex, "ui") takes the second branch, while addAtlasTotal(tex) fails the
			// ResTempData check.
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				ResTempData resData = (ResTempData)ToLua.CheckObject<ResTempData>(L, 1);
				UGUIstatistics.addAtlasTotal(resData);
				result = 0;
			}
			else if (num == 2)
			{
				// This branch uses the non-generic CheckObject with typeof(Texture2D) to read the
				// texture from slot 1.
				Texture2D texture = (Texture2D)ToLua.CheckObject(L, 1, typeof(Texture2D));
				string atlasName = ToLua.CheckString(L, 2);
				UGUIstatistics.addAtlasTotal(texture, atlasName);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: UGUIstatistics.addAtlasTotal");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addCommonAtlas(IntPtr L)
	{
		int result;
		try
		{
			// One argument registers a common atlas by name alone, and two take the UIAtlas object
			// first and then its name.
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				string nm = ToLua.CheckString(L, 1);
				UGUIstatistics.addCommonAtlas(nm);
				result = 0;
			}
			else if (num == 2)
			{
				UIAtlas a = (UIAtlas)ToLua.CheckObject<UIAtlas>(L, 1);
				string nm2 = ToLua.CheckString(L, 2);
				UGUIstatistics.addCommonAtlas(a, nm2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: UGUIstatistics.addCommonAtlas");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int logs(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			List<string> o = UGUIstatistics.logs();
			// The log lines come back to Lua as a single List<string> value.
			ToLua.PushSealed<List<string>>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int removeAtlasTotal(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The atlas name is the only argument, and CheckString reads it from slot 1.
			string atlacName = ToLua.CheckString(L, 1);
			UGUIstatistics.removeAtlasTotal(atlacName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getAtlas(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string name = ToLua.CheckString(L, 1);
			// The looked-up item is pushed with PushObject, so a null result from getAtlas reaches
			// Lua as nil. A found item can then use the members registered by the
			// UGUIstatisticsItem2 wrapper.
			UGUIstatisticsItem2 atlas = UGUIstatistics.getAtlas(name);
			ToLua.PushObject(L, atlas);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int removeAtlas(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string atlacName = ToLua.CheckString(L, 1);
			UGUIstatistics.removeAtlas(atlacName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int checkatlasCache(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string atlasName = ToLua.CheckString(L, 1);
			// The boolean answer is pushed as the one result.
			bool b = UGUIstatistics.checkatlasCache(atlasName);
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addAtlasByScene(IntPtr L)
	{
		int result;
		try
		{
			// The argument order is the atlas name first and then the scene.
			ToLua.CheckArgsCount(L, 2);
			string atlasName = ToLua.CheckString(L, 1);
			string scene = ToLua.CheckString(L, 2);
			UGUIstatistics.addAtlasByScene(atlasName, scene);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int isCommonAtlas(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string atlasName = ToLua.CheckString(L, 1);
			bool b = UGUIstatistics.isCommonAtlas(atlasName);
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int disposeAtlasByScene(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The scene name is the only argument and goes straight to
			// UGUIstatistics.disposeAtlasByScene.
			string scene = ToLua.CheckString(L, 1);
			UGUIstatistics.disposeAtlasByScene(scene);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Update(IntPtr L)
	{
		int result;
		try
		{
			// Update takes no arguments, and any argument from Lua makes CheckArgsCount raise an
			// error.
			ToLua.CheckArgsCount(L, 0);
			UGUIstatistics.Update();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addCacheAtlas(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string atlasName = ToLua.CheckString(L, 1);
			UGUIstatistics.addCacheAtlas(atlasName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int removeCacheAtlas(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string atlasName = ToLua.CheckString(L, 1);
			UGUIstatistics.removeCacheAtlas(atlasName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int inCacheAtlas(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string atlasName = ToLua.CheckString(L, 1);
			// The membership result goes back to Lua as one boolean.
			bool b = UGUIstatistics.inCacheAtlas(atlasName);
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setImageSprite(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Slot 1 must be a UnityEngine.UI Image, or CheckObject raises a Lua error before
			// setImageSprite runs.
			Image image = (Image)ToLua.CheckObject<Image>(L, 1);
			UGUIstatistics.setImageSprite(image);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_toggle_1(IntPtr L)
	{
		int result;
		try
		{
			// The getter reads no stack slot, because the static field needs no receiver.
			LuaDLL.lua_pushboolean(L, UGUIstatistics.toggle_1);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_toggle_1(IntPtr L)
	{
		int result;
		try
		{
			// The new value is read from stack slot 2, and slot 1 is never read. luaL_checkboolean
			// raises a Lua error if slot 2 does not hold a boolean.
			bool flag = LuaDLL.luaL_checkboolean(L, 2);
			UGUIstatistics.toggle_1 = flag;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
}
