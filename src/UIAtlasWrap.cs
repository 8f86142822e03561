/*
 * Exposes the UIAtlas component to Lua scripts through ToLua. Register declares the class and
 * binds each Lua-visible name to one of the static callbacks below. Each callback reads its
 * arguments from the Lua stack, calls the matching UIAtlas member and pushes any result back,
 * returning the number of values pushed. Exceptions thrown inside a callback are caught there and
 * turned into Lua errors by LuaDLL.toluaL_exception.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class UIAtlasWrap
{
	public static void Register(LuaState L)
	{
		// MonoBehaviour is named as the base type, so the class is registered as derived from
		// MonoBehaviour's binding.
		L.BeginClass(typeof(UIAtlas), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("getLowAtlasName", new LuaCSFunction(getLowAtlasName));
		L.RegFunction("Dispose", new LuaCSFunction(Dispose));
		L.RegFunction("haveValue", new LuaCSFunction(haveValue));
		L.RegFunction("parser", new LuaCSFunction(parser));
		L.RegFunction("getSprite", new LuaCSFunction(getSprite));
		// Lua's == on two atlas values is routed to op_Equality rather than to raw userdata
		// identity.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter, so reading or assigning atlas.atlasPath in Lua
		// runs get_atlasPath or set_atlasPath.
		L.RegVar("atlasPath", new LuaCSFunction(get_atlasPath), new LuaCSFunction(set_atlasPath));
		L.RegVar("atlasName", new LuaCSFunction(get_atlasName), new LuaCSFunction(set_atlasName));
		L.RegVar("sprites", new LuaCSFunction(get_sprites), new LuaCSFunction(set_sprites));
		L.RegVar("sprite_map", new LuaCSFunction(get_sprite_map), new LuaCSFunction(set_sprite_map));
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets this static method be handed to native Lua as a callback when code is
	/// compiled ahead of time, as under IL2CPP.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getLowAtlasName(IntPtr L)
	{
		try
		{
			// Exactly one stack value, the instance, is accepted; any other count raises a Lua
			// error.
			ToLua.CheckArgsCount(L, 1);
			UIAtlas obj = (UIAtlas)ToLua.CheckObject<UIAtlas>(L, 1);
			string o = obj.getLowAtlasName();
			LuaDLL.lua_pushstring(L, o);
			// Returning 1 tells Lua that one result, the string, was pushed.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UIAtlas obj = (UIAtlas)ToLua.CheckObject<UIAtlas>(L, 1);
			obj.Dispose();
			// Returning 0 means the call yields no values to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int haveValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UIAtlas obj = (UIAtlas)ToLua.CheckObject<UIAtlas>(L, 1);
			bool o = obj.haveValue();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int parser(IntPtr L)
	{
		try
		{
			// The overload is chosen by stack size: atlas:parser() leaves 1 value and
			// atlas:parser(true) leaves 2; any other count reaches the throw below.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				UIAtlas obj = (UIAtlas)ToLua.CheckObject<UIAtlas>(L, 1);
				obj.parser();
				return 0;
			}
			else if (count == 2)
			{
				UIAtlas obj = (UIAtlas)ToLua.CheckObject<UIAtlas>(L, 1);
				// Raises a Lua error if the second value is not a boolean.
				System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
				obj.parser(arg0);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: UIAtlas.parser");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getSprite(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIAtlas obj = (UIAtlas)ToLua.CheckObject<UIAtlas>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			UnityEngine.Sprite o = obj.getSprite(arg0);
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a value that is not a UnityEngine.Object fails at
			// the cast and lands in the catch.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == is used, so a destroyed object compares equal to nil.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_atlasPath(IntPtr L)
	{
		// Declared outside the try so the catch can pass the receiver, possibly still null, to
		// toluaL_exception with the nil-index message.
		object o = null;

		try
		{
			// The getters cast the result of ToObject instead of calling CheckObject, so a
			// receiver of the wrong type fails at the cast.
			o = ToLua.ToObject(L, 1);
			UIAtlas obj = (UIAtlas)o;
			System.String ret = obj.atlasPath;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index atlasPath on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_atlasName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UIAtlas obj = (UIAtlas)o;
			System.String ret = obj.atlasName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index atlasName on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_sprites(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UIAtlas obj = (UIAtlas)o;
			UnityEngine.Sprite[] ret = obj.sprites;
			// The array goes through the general Push path, not PushSealed.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index sprites on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_sprite_map(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UIAtlas obj = (UIAtlas)o;
			System.Collections.Generic.Dictionary<System.String, UnityEngine.Sprite> ret = obj.sprite_map;
			// The exact generic Dictionary type is pushed with PushSealed, as with the sprite in
			// getSprite.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index sprite_map on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_atlasPath(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UIAtlas obj = (UIAtlas)o;
			// In a setter, index 1 is the instance and index 2 is the value being assigned.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.atlasPath = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index atlasPath on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_atlasName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UIAtlas obj = (UIAtlas)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.atlasName = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index atlasName on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_sprites(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UIAtlas obj = (UIAtlas)o;
			// The Lua value at index 2 is converted into a new Sprite array before it is stored.
			UnityEngine.Sprite[] arg0 = ToLua.CheckObjectArray<UnityEngine.Sprite>(L, 2);
			obj.sprites = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index sprites on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_sprite_map(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UIAtlas obj = (UIAtlas)o;
			// CheckObject is given the exact dictionary type and checks the value against it, so
			// the cast that follows matches.
			System.Collections.Generic.Dictionary<System.String, UnityEngine.Sprite> arg0 = (System.Collections.Generic.Dictionary<System.String, UnityEngine.Sprite>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<System.String, UnityEngine.Sprite>));
			obj.sprite_map = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index sprite_map on a nil value");
		}
	}
}
