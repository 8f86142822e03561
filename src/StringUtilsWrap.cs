/// <summary>
/// Exposes the static string helpers of StringUtils to Lua scripts through ToLua. Register opens a
/// class table for StringUtils, binds each exported name to one of the callbacks below, adds a New
/// constructor and __tostring, then closes the table with EndClass. Each callback follows the same
/// path: it checks how many values Lua passed, reads them from the Lua stack starting at slot 1,
/// calls the matching StringUtils method, pushes the result and returns how many values it pushed.
/// A C# exception is caught in each callback and turned into a Lua error.
/// </summary>
public class StringUtilsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Every RegFunction call must come between BeginClass and EndClass so that its name lands
		// in the StringUtils table rather than in whatever table is open at the time.
		L.BeginClass(typeof(StringUtils), typeof(object), null);
		L.RegFunction("appendString", new LuaInterface.LuaCSFunction(appendString));
		L.RegFunction("toStringArray", new LuaInterface.LuaCSFunction(toStringArray));
		L.RegFunction("isChinaChar", new LuaInterface.LuaCSFunction(isChinaChar));
		L.RegFunction("splitStr", new LuaInterface.LuaCSFunction(splitStr));
		L.RegFunction("splitNewline", new LuaInterface.LuaCSFunction(splitNewline));
		L.RegFunction("split", new LuaInterface.LuaCSFunction(split));
		L.RegFunction("getNameByURL", new LuaInterface.LuaCSFunction(getNameByURL));
		L.RegFunction("getTypeByURL", new LuaInterface.LuaCSFunction(getTypeByURL));
		L.RegFunction("isHTTP", new LuaInterface.LuaCSFunction(isHTTP));
		L.RegFunction("isAssetBundle", new LuaInterface.LuaCSFunction(isAssetBundle));
		L.RegFunction("remove", new LuaInterface.LuaCSFunction(remove));
		L.RegFunction("GetFirstUpperStr", new LuaInterface.LuaCSFunction(GetFirstUpperStr));
		L.RegFunction("remove2Line", new LuaInterface.LuaCSFunction(remove2Line));
		L.RegFunction("removeNewline", new LuaInterface.LuaCSFunction(removeNewline));
		L.RegFunction("getSysSep", new LuaInterface.LuaCSFunction(getSysSep));
		L.RegFunction("UrlEncode", new LuaInterface.LuaCSFunction(UrlEncode));
		L.RegFunction("replaceStr", new LuaInterface.LuaCSFunction(replaceStr));
		L.RegFunction("containsEmoji", new LuaInterface.LuaCSFunction(containsEmoji));
		// Lua builds an instance with StringUtils.New(); the name maps to the _CreateStringUtils
		// callback, not to a StringUtils method.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateStringUtils));
		// Uses ToLua's shared op_ToString, so tostring(obj) in Lua goes through the C# object's
		// string conversion.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native callback so that ahead-of-time compiled builds
	/// can hand it to the Lua runtime; every callback in this class carries it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateStringUtils(System.IntPtr L)
	{
		try
		{
			// lua_gettop returns how many values sit on this call's stack, which here is the
			// number of arguments Lua passed.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the empty form is accepted; StringUtils.New(x) with any argument raises a Lua
			// error instead of constructing an object.
			if (count == 0)
			{
				StringUtils obj = new StringUtils();
				LuaInterface.ToLua.PushObject(L, obj);
				// Returning 1 tells Lua that one value, the new object, was pushed as the call's
				// result.
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: StringUtils.New");
			}
		}
		catch(System.Exception e)
		{
			// Reports the C# exception as a Lua error so that it does not unwind through the
			// native Lua call frame.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int appendString(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// appendString is variadic: every argument from slot 1 up to count is gathered into
			// one string array, so appendString("a", "b", "c") passes a three-element array in a
			// single call.
			string[] arg0 = LuaInterface.ToLua.CheckParamsString(L, 1, count - 0);
			string o = StringUtils.appendString(arg0);
			// The joined result is pushed as a Lua string, and the returned 1 reports that single
			// result.
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int toStringArray(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Exactly one argument is allowed, and it must be a C# ArrayList object already known
			// to Lua; the check rejects any other value.
			System.Collections.ArrayList arg0 = (System.Collections.ArrayList)LuaInterface.ToLua.CheckObject<System.Collections.ArrayList>(L, 1);
			string[] o = StringUtils.toStringArray(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isChinaChar(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			bool o = StringUtils.isChinaChar(arg0);
			// The C# bool reaches Lua as a true or false value, not as a number.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int splitStr(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string[] o = StringUtils.splitStr(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int splitNewline(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string[] o = StringUtils.splitNewline(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int split(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// The separator arrives as a Lua number and is cast to char, so a script must pass a
			// character code: split("a,b", 44) splits on ',' (code 44). The cast truncates a
			// fraction, so 44.9 also becomes 44.
			char arg1 = (char)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string[] o = StringUtils.split(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getNameByURL(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Like the other single-string callbacks here, this accepts exactly one argument,
			// which CheckString requires to be a string, and pushes one string back.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = StringUtils.getNameByURL(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getTypeByURL(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = StringUtils.getTypeByURL(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isHTTP(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			bool o = StringUtils.isHTTP(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isAssetBundle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			bool o = StringUtils.isAssetBundle(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int remove(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// Both position arguments come in as Lua numbers and are truncated by the int cast, so
			// remove(s, 2.7, 3) passes 2 and 3 to StringUtils.remove.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			string o = StringUtils.remove(arg0, arg1, arg2);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetFirstUpperStr(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = StringUtils.GetFirstUpperStr(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int remove2Line(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = StringUtils.remove2Line(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int removeNewline(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = StringUtils.removeNewline(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getSysSep(System.IntPtr L)
	{
		try
		{
			// getSysSep takes no arguments; passing any value makes the count check fail with a
			// Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string o = StringUtils.getSysSep();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UrlEncode(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// UrlEncode is dispatched on the argument count: one string calls the one-parameter
			// overload and two strings call the two-parameter overload.
			if (count == 1)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				string o = StringUtils.UrlEncode(arg0);
				LuaInterface.LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else if (count == 2)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				string arg1 = LuaInterface.ToLua.CheckString(L, 2);
				string o = StringUtils.UrlEncode(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else
			{
				// Zero arguments, or three or more, match neither overload and raise a Lua error.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: StringUtils.UrlEncode");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int replaceStr(System.IntPtr L)
	{
		try
		{
			// All three arguments must be strings; they are passed to StringUtils.replaceStr in
			// the same order Lua supplied them.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			string arg2 = LuaInterface.ToLua.CheckString(L, 3);
			string o = StringUtils.replaceStr(arg0, arg1, arg2);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int containsEmoji(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// The boolean result is pushed as a Lua boolean, so scripts can test it directly in an
			// if.
			bool o = StringUtils.containsEmoji(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
