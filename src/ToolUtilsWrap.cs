/// <summary>
/// Exposes the static platform and build queries of ToolUtils, a few helpers and one static field
/// to Lua through ToLua. Register builds the ToolUtils class table between BeginClass and EndClass,
/// binding each function name to a callback below and adding c_isRelease2 as a variable with a
/// getter and a setter. The zero-argument callbacks call the matching ToolUtils method and push a
/// single boolean or string, while openURL pushes nothing. Every callback catches C# exceptions and
/// reports them as Lua errors.
/// </summary>
public class ToolUtilsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ToolUtils), typeof(object), null);
		L.RegFunction("isRelease3", new LuaInterface.LuaCSFunction(isRelease3));
		L.RegFunction("isRelease2", new LuaInterface.LuaCSFunction(isRelease2));
		L.RegFunction("isRelease", new LuaInterface.LuaCSFunction(isRelease));
		L.RegFunction("isWinPlayer", new LuaInterface.LuaCSFunction(isWinPlayer));
		L.RegFunction("isPC", new LuaInterface.LuaCSFunction(isPC));
		L.RegFunction("isWindowEditor", new LuaInterface.LuaCSFunction(isWindowEditor));
		L.RegFunction("isMacEditor", new LuaInterface.LuaCSFunction(isMacEditor));
		L.RegFunction("isEditor", new LuaInterface.LuaCSFunction(isEditor));
		L.RegFunction("isPhone", new LuaInterface.LuaCSFunction(isPhone));
		L.RegFunction("isIphone", new LuaInterface.LuaCSFunction(isIphone));
		L.RegFunction("isIpad", new LuaInterface.LuaCSFunction(isIpad));
		L.RegFunction("isAndroid", new LuaInterface.LuaCSFunction(isAndroid));
		L.RegFunction("GetProjectName", new LuaInterface.LuaCSFunction(GetProjectName));
		L.RegFunction("openURL", new LuaInterface.LuaCSFunction(openURL));
		L.RegFunction("base64Encode", new LuaInterface.LuaCSFunction(base64Encode));
		// Lua builds an instance with ToolUtils.New(), which maps to _CreateToolUtils.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateToolUtils));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// RegVar makes c_isRelease2 readable and assignable as a field from Lua: reading it runs
		// get_c_isRelease2, assigning it runs set_c_isRelease2, and both act on the one static
		// field that C# code also sees.
		L.RegVar("c_isRelease2", new LuaInterface.LuaCSFunction(get_c_isRelease2), new LuaInterface.LuaCSFunction(set_c_isRelease2));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateToolUtils(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the empty form is accepted; ToolUtils.New(x) with any argument raises a Lua
			// error instead of constructing an object.
			if (count == 0)
			{
				ToolUtils obj = new ToolUtils();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ToolUtils.New");
			}
		}
		catch(System.Exception e)
		{
			// Turns the C# exception into a Lua error so that it does not unwind through the
			// native Lua call frame.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isRelease3(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount(L, 0) rejects any argument, so ToolUtils.isRelease3(true) raises an
			// error rather than ignoring the extra value.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = ToolUtils.isRelease3();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isRelease2(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = ToolUtils.isRelease2();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isRelease(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// Each query is evaluated anew on every call; the result is not cached on the Lua
			// side.
			bool o = ToolUtils.isRelease();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isWinPlayer(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = ToolUtils.isWinPlayer();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isPC(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = ToolUtils.isPC();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isWindowEditor(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = ToolUtils.isWindowEditor();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isMacEditor(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = ToolUtils.isMacEditor();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isEditor(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = ToolUtils.isEditor();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isPhone(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = ToolUtils.isPhone();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isIphone(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = ToolUtils.isIphone();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isIpad(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = ToolUtils.isIpad();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isAndroid(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = ToolUtils.isAndroid();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetProjectName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// The returned string is pushed as a Lua string, and the returned 1 reports that
			// single result.
			string o = ToolUtils.GetProjectName();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int openURL(System.IntPtr L)
	{
		try
		{
			// Exactly one string argument is required; a number or nil fails the check before
			// ToolUtils.openURL is reached.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			ToolUtils.openURL(arg0);
			// openURL produces no Lua result, so the callback returns 0 and the Lua caller
			// receives nothing.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int base64Encode(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The single string argument is passed unchanged to ToolUtils.base64Encode, and its
			// string result is pushed back to Lua.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = ToolUtils.base64Encode(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_c_isRelease2(System.IntPtr L)
	{
		try
		{
			// The getter performs no argument check and reads the static field at the moment of
			// access, so a change made from C# shows up on the next read from Lua.
			LuaInterface.LuaDLL.lua_pushboolean(L, ToolUtils.c_isRelease2);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_c_isRelease2(System.IntPtr L)
	{
		try
		{
			// The assigned value is read from slot 2 because slot 1 holds the target of the
			// assignment; a value that is not a boolean raises an error, so c_isRelease2 = 1 fails
			// rather than counting as true.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			ToolUtils.c_isRelease2 = arg0;
			// An assignment yields no Lua values, so the setter returns 0.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
