/// <summary>
/// Exposes the static members of GC to Lua scripts as a class table. Register opens the class with
/// BeginClass, binds its functions and get/set variable pairs, and then closes it with EndClass.
/// Each callback follows the Lua C function contract: it reads arguments from the stack, calls into
/// GC, pushes any result and returns how many values it pushed. A .NET exception thrown inside a
/// callback is caught and passed to toluaL_exception, and that call's return value becomes the
/// callback's result, so errors are raised on the Lua side.
/// </summary>
public class GCWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Every RegFunction and RegVar call below attaches to the class opened here, so these
		// calls must stay between this line and EndClass.
		L.BeginClass(typeof(GC), typeof(object), null);
		L.RegFunction("runNow", runNow);
		L.RegFunction("startCheck", startCheck);
		L.RegFunction("gc1", gc1);
		L.RegFunction("gc2", gc2);
		L.RegFunction("gc3", gc3);
		L.RegFunction("resGC", resGC);
		L.RegFunction("New", _CreateGC);
		// Converting a GC instance to a string in Lua goes through ToLua.op_ToString, not through
		// a member of GC.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each variable pairs a getter and a setter, so reading gc_enabled in Lua runs
		// get_gc_enabled and assigning it runs set_gc_enabled.
		L.RegVar("gc_enabled", get_gc_enabled, set_gc_enabled);
		L.RegVar("luagc_total", get_luagc_total, set_luagc_total);
		L.RegVar("lua_Gc", get_lua_Gc, set_lua_Gc);
		L.RegVar("lua_Gc2", get_lua_Gc2, set_lua_Gc2);
		L.RegVar("lua_Gc3", get_lua_Gc3, set_lua_Gc3);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateGC(System.IntPtr L)
	{
		try
		{
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			// Only the argument-free form is accepted, so GC.New(x) with any argument falls
			// through to luaL_throw.
			if (num == 0)
			{
				GC o = new GC();
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GC.New");
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int runNow(System.IntPtr L)
	{
		try
		{
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				// Calling runNow() with no argument behaves the same as runNow(0).
				GC.runNow(0);
				return 0;
			}
			if (num == 1)
			{
				// The Lua number is cast to int, which truncates toward zero, so runNow(2.9)
				// passes 2. A call with two or more arguments skips both branches.
				int count = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
				GC.runNow(count);
				return 0;
			}
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: GC.runNow");
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int startCheck(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount(L, 0) rejects any call that passes arguments, so GC.startCheck runs
			// only for startCheck().
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			GC.startCheck();
			return 0;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int gc1(System.IntPtr L)
	{
		try
		{
			// Uses the same zero-argument contract as startCheck, and gc2 and gc3 below repeat it.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			GC.gc1();
			return 0;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int gc2(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			GC.gc2();
			return 0;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int gc3(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			GC.gc3();
			return 0;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int resGC(System.IntPtr L)
	{
		try
		{
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				// With no argument the flag defaults to false, so resGC() equals resGC(false).
				// Both forms push the boolean result and return 1.
				bool b3 = GC.resGC(false);
				LuaInterface.LuaDLL.lua_pushboolean(L, b3);
				return 1;
			}
			if (num == 1)
			{
				// A call with two arguments skips both branches and reaches luaL_throw.
				bool c = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
				bool b = GC.resGC(c);
				LuaInterface.LuaDLL.lua_pushboolean(L, b);
				return 1;
			}
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: GC.resGC");
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_gc_enabled(System.IntPtr L)
	{
		try
		{
			// The getters leave the stack unread, push the current static value and return 1 for
			// that single result.
			LuaInterface.LuaDLL.lua_pushboolean(L, GC.gc_enabled);
			return 1;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_luagc_total(System.IntPtr L)
	{
		try
		{
			// luagc_total is pushed with lua_pushinteger, unlike the four flags, which are pushed
			// as booleans.
			LuaInterface.LuaDLL.lua_pushinteger(L, GC.luagc_total);
			return 1;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_lua_Gc(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushboolean(L, GC.lua_Gc);
			return 1;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_lua_Gc2(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushboolean(L, GC.lua_Gc2);
			return 1;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_lua_Gc3(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushboolean(L, GC.lua_Gc3);
			return 1;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_gc_enabled(System.IntPtr L)
	{
		try
		{
			// The setters take the assigned value from stack slot 2 and leave slot 1 unread.
			bool flag = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			GC.gc_enabled = flag;
			return 0;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_luagc_total(System.IntPtr L)
	{
		try
		{
			// As in runNow, the number is truncated toward zero before it is stored, so assigning
			// 10.75 stores 10.
			int luagcTotal = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			GC.luagc_total = luagcTotal;
			return 0;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_lua_Gc(System.IntPtr L)
	{
		try
		{
			bool flag = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			GC.lua_Gc = flag;
			return 0;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_lua_Gc2(System.IntPtr L)
	{
		try
		{
			bool flag = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			GC.lua_Gc2 = flag;
			return 0;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_lua_Gc3(System.IntPtr L)
	{
		try
		{
			// Like the other flag setters, this one reads the value with luaL_checkboolean before
			// storing it into the static field.
			bool flag = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			GC.lua_Gc3 = flag;
			return 0;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}
}
