/// <summary>
/// Exposes DisposeData to Lua. Register declares the class with object as its base and maps Lua
/// names to the static callbacks below. Each callback reads its arguments from the Lua stack, calls
/// the instance and returns the number of values it pushed.
/// </summary>
public class DisposeDataWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(DisposeData), typeof(object), null);
		L.RegFunction("Dispose", new LuaInterface.LuaCSFunction(DisposeDataWrap.Dispose));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(DisposeDataWrap._CreateDisposeData));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	/// <summary>
	/// Only a call with no arguments creates an instance, and it returns 1 because the new object
	/// is pushed. Any argument count above zero raises a Lua error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateDisposeData(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				DisposeData obj = new DisposeData();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DisposeData.New");
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Dispose(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			DisposeData obj = (DisposeData)LuaInterface.ToLua.CheckObject<DisposeData>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
