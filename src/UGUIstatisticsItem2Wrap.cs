/*
 * Exposes UGUIstatisticsItem2 to Lua through ToLua. Register builds a Lua class table whose
 * functions and properties point at the static callbacks below. Each callback reads its arguments
 * from the Lua stack of the state handle it receives and forwards them to the matching
 * UGUIstatisticsItem2 member. It then returns how many values it pushed back, 0 or 1. Methods and
 * properties take the item in stack slot 1, and setters take the new value in slot 2. Any .NET
 * exception inside a callback is caught and turned into a Lua error, so none escapes back into
 * native Lua code.
 */
using LuaInterface;
using System;
using UnityEngine;
using System.Collections.Generic;

public class UGUIstatisticsItem2Wrap
{
	public static void Register(LuaState L)
	{
		// Opens the class table with System.Object as its base. Every RegFunction and RegVar call
		// must come between this call and EndClass, which closes and publishes the table.
		L.BeginClass(typeof(UGUIstatisticsItem2), typeof(System.Object), null);
		L.RegFunction("getScenes", new LuaCSFunction(getScenes));
		L.RegFunction("Dispose", new LuaCSFunction(UGUIstatisticsItem2Wrap.Dispose));
		L.RegFunction("clearResRef", new LuaCSFunction(UGUIstatisticsItem2Wrap.clearResRef));
		L.RegFunction("checkAdd", new LuaCSFunction(UGUIstatisticsItem2Wrap.checkAdd));
		// New is the Lua-side constructor, and __tostring sends Lua's tostring through
		// ToLua.op_ToString.
		L.RegFunction("New", new LuaCSFunction(_CreateUGUIstatisticsItem2));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter, so Lua reads and assigns item.material,
		// item.name and the others as plain fields.
		L.RegVar("material", new LuaCSFunction(get_material), new LuaCSFunction(set_material));
		L.RegVar("texture", new LuaCSFunction(get_texture), new LuaCSFunction(set_texture));
		L.RegVar("atlas", new LuaCSFunction(get_atlas), new LuaCSFunction(set_atlas));
		L.RegVar("resData", new LuaCSFunction(get_resData), new LuaCSFunction(set_resData));
		L.RegVar("ref_total", new LuaCSFunction(get_ref_total), new LuaCSFunction(set_ref_total));
		L.RegVar("name", new LuaCSFunction(get_name), new LuaCSFunction(set_name));
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks this static method as one that native Lua code calls back into.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUGUIstatisticsItem2(IntPtr L)
	{
		int result;
		try
		{
			// Only a call with no arguments constructs, so New() returns one fresh item, while
			// New(x) raises a Lua error instead.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				UGUIstatisticsItem2 o = new UGUIstatisticsItem2();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UGUIstatisticsItem2.New");
			}
		}
		catch (Exception e)
		{
			// toluaL_exception turns the caught exception into a Lua error, and its return value
			// becomes the callback's result.
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getScenes(IntPtr L)
	{
		int result;
		try
		{
			// Exactly one argument, the item itself, is accepted. CheckArgsCount raises a Lua
			// error for any other count, and CheckObject raises one if slot 1 is not a
			// UGUIstatisticsItem2.
			ToLua.CheckArgsCount(L, 1);
			UGUIstatisticsItem2 uGUIstatisticsItem = (UGUIstatisticsItem2)ToLua.CheckObject<UGUIstatisticsItem2>(L, 1);
			List<string> scenes = uGUIstatisticsItem.getScenes();
			// The scene list is pushed as a single List<string> value, which is the one result
			// returned to Lua.
			ToLua.PushSealed<List<string>>(L, scenes);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		int result;
		try
		{
			// The overload is chosen by argument count alone. item:Dispose() passes string.Empty
			// as the scene, item:Dispose(scene) passes the given string, and any other count
			// raises a Lua error.
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				UGUIstatisticsItem2 uGUIstatisticsItem = (UGUIstatisticsItem2)ToLua.CheckObject<UGUIstatisticsItem2>(L, 1);
				bool b = uGUIstatisticsItem.Dispose(string.Empty);
				// The item's boolean result goes back to Lua as the single return value.
				LuaDLL.lua_pushboolean(L, b);
				result = 1;
			}
			else if (num == 2)
			{
				UGUIstatisticsItem2 uGUIstatisticsItem = (UGUIstatisticsItem2)ToLua.CheckObject<UGUIstatisticsItem2>(L, 1);
				string scene = ToLua.CheckString(L, 2);
				bool b = uGUIstatisticsItem.Dispose(scene);
				LuaDLL.lua_pushboolean(L, b);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: UGUIstatisticsItem2.Dispose");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int clearResRef(IntPtr L)
	{
		int result;
		try
		{
			// clearResRef has no return value, so after the one-argument check the callback
			// reports zero results.
			ToLua.CheckArgsCount(L, 1);
			UGUIstatisticsItem2 uGUIstatisticsItem = (UGUIstatisticsItem2)ToLua.CheckObject<UGUIstatisticsItem2>(L, 1);
			uGUIstatisticsItem.clearResRef();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int checkAdd(IntPtr L)
	{
		int result;
		try
		{
			// Like clearResRef, this takes only the item and pushes nothing, so Lua gets no return
			// value.
			ToLua.CheckArgsCount(L, 1);
			UGUIstatisticsItem2 uGUIstatisticsItem = (UGUIstatisticsItem2)ToLua.CheckObject<UGUIstatisticsItem2>(L, 1);
			uGUIstatisticsItem.checkAdd();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_material(IntPtr L)
	{
		// obj is declared outside the try so that the catch block can still pass whatever ToObject
		// returned to toluaL_exception.
		object obj = null;
		int result;
		try
		{
			// ToObject does not type-check slot 1. A foreign object makes the cast throw
			// InvalidCastException, and a nil receiver gives a null item whose member access
			// throws, so both cases end in the catch.
			obj = ToLua.ToObject(L, 1);
			UGUIstatisticsItem2 uGUIstatisticsItem = (UGUIstatisticsItem2)obj;
			Material material = uGUIstatisticsItem.material;
			ToLua.Push(L, material);
			result = 1;
		}
		catch (Exception e)
		{
			// The catch passes obj together with a nil-index message so the Lua error can report a
			// missing receiver.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index material on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_texture(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UGUIstatisticsItem2 uGUIstatisticsItem = (UGUIstatisticsItem2)obj;
			Texture texture = uGUIstatisticsItem.texture;
			ToLua.Push(L, texture);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index texture on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_atlas(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UGUIstatisticsItem2 uGUIstatisticsItem = (UGUIstatisticsItem2)obj;
			UIAtlas atlas = uGUIstatisticsItem.atlas;
			ToLua.Push(L, atlas);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index atlas on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_resData(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UGUIstatisticsItem2 uGUIstatisticsItem = (UGUIstatisticsItem2)obj;
			ResTempData resData = uGUIstatisticsItem.resData;
			// resData is pushed with PushObject, while the Unity-typed getters above use Push.
			ToLua.PushObject(L, resData);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index resData on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ref_total(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UGUIstatisticsItem2 uGUIstatisticsItem = (UGUIstatisticsItem2)obj;
			int ref_total = uGUIstatisticsItem.ref_total;
			// ref_total reaches Lua as an integer, not a float.
			LuaDLL.lua_pushinteger(L, ref_total);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ref_total on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_name(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UGUIstatisticsItem2 uGUIstatisticsItem = (UGUIstatisticsItem2)obj;
			string name = uGUIstatisticsItem.name;
			// The name is pushed as a Lua string.
			LuaDLL.lua_pushstring(L, name);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index name on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_material(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UGUIstatisticsItem2 uGUIstatisticsItem = (UGUIstatisticsItem2)obj;
			// Unlike the receiver, the new value is type-checked, and CheckObject raises a Lua
			// error unless slot 2 holds a Material.
			Material material = (Material)ToLua.CheckObject<Material>(L, 2);
			uGUIstatisticsItem.material = material;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index material on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_texture(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UGUIstatisticsItem2 uGUIstatisticsItem = (UGUIstatisticsItem2)obj;
			// Slot 2 must hold a Texture, or CheckObject raises a Lua error before the field
			// changes.
			Texture texture = (Texture)ToLua.CheckObject<Texture>(L, 2);
			uGUIstatisticsItem.texture = texture;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index texture on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_atlas(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UGUIstatisticsItem2 uGUIstatisticsItem = (UGUIstatisticsItem2)obj;
			// Slot 2 must hold a UIAtlas. The assignment happens only after that check passes.
			UIAtlas atlas = (UIAtlas)ToLua.CheckObject<UIAtlas>(L, 2);
			uGUIstatisticsItem.atlas = atlas;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index atlas on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_resData(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UGUIstatisticsItem2 uGUIstatisticsItem = (UGUIstatisticsItem2)obj;
			// Slot 2 must hold a ResTempData, checked the same way as the other object-typed
			// setters.
			ResTempData resData = (ResTempData)ToLua.CheckObject<ResTempData>(L, 2);
			uGUIstatisticsItem.resData = resData;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index resData on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ref_total(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UGUIstatisticsItem2 uGUIstatisticsItem = (UGUIstatisticsItem2)obj;
			// luaL_checknumber yields a double, and the cast truncates toward zero, so assigning
			// 3.7 stores 3 and assigning -2.9 stores -2. A non-number in slot 2 raises a Lua
			// error.
			int ref_total = (int)LuaDLL.luaL_checknumber(L, 2);
			uGUIstatisticsItem.ref_total = ref_total;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ref_total on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_name(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UGUIstatisticsItem2 uGUIstatisticsItem = (UGUIstatisticsItem2)obj;
			// The new name is read from slot 2 with CheckString before it is assigned.
			string name = ToLua.CheckString(L, 2);
			uGUIstatisticsItem.name = name;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index name on a nil value");
		}
		return result;
	}
}
