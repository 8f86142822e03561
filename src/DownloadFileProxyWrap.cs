/// <summary>
/// Lua bindings for DownloadFileProxy, registered with RalreLinComponent as its base so that base
/// members stay reachable from Lua.
/// </summary>
public class DownloadFileProxyWrap
{
	/// <summary>
	/// Each RegFunction maps a Lua-side name to a static callback, and the list must sit between
	/// BeginClass and EndClass. A method left out here cannot be called from Lua, and "New" becomes
	/// the Lua constructor.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(DownloadFileProxy), typeof(RalreLinComponent), null);
		L.RegFunction("downfile", new LuaInterface.LuaCSFunction(DownloadFileProxyWrap.downfile));
		L.RegFunction("unload", new LuaInterface.LuaCSFunction(DownloadFileProxyWrap.unload));
		L.RegFunction("killThread", new LuaInterface.LuaCSFunction(DownloadFileProxyWrap.killThread));
		L.RegFunction("startFrame", new LuaInterface.LuaCSFunction(DownloadFileProxyWrap.startFrame));
		L.RegFunction("stopFrame", new LuaInterface.LuaCSFunction(DownloadFileProxyWrap.stopFrame));
		L.RegFunction("Update", new LuaInterface.LuaCSFunction(DownloadFileProxyWrap.Update));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(DownloadFileProxyWrap._CreateDownloadFileProxy));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native callback, so it can be handed to Lua as a
	/// function pointer under ahead-of-time compilation.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateDownloadFileProxy(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				DownloadFileProxy obj = new DownloadFileProxy();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			// Only a zero-argument call constructs. DownloadFileProxy.New() returns one object,
			// while DownloadFileProxy.New(x) reaches luaL_throw and raises a Lua error.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DownloadFileProxy.New");
		}
		catch (System.Exception e)
		{
			// Any managed exception, including a failed argument check, is turned into a Lua error
			// here instead of leaving the native callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int downfile(System.IntPtr L)
	{
		try
		{
			// Expects exactly two stack values: the proxy at index 1, as passed by a colon call
			// such as proxy:downfile(data), and a ResTempData at index 2. Any other count or type
			// raises an error.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			DownloadFileProxy obj = (DownloadFileProxy)LuaInterface.ToLua.CheckObject<DownloadFileProxy>(L, 1);
			ResTempData arg0 = (ResTempData)LuaInterface.ToLua.CheckObject<ResTempData>(L, 2);
			obj.downfile(arg0);
			// Returns 0 because nothing is pushed back, so Lua receives no results.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The remaining callbacks take only the proxy itself at index 1. Each forwards to the instance
	/// method of the same name and returns no values to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int unload(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			DownloadFileProxy obj = (DownloadFileProxy)LuaInterface.ToLua.CheckObject<DownloadFileProxy>(L, 1);
			obj.unload();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int killThread(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			DownloadFileProxy obj = (DownloadFileProxy)LuaInterface.ToLua.CheckObject<DownloadFileProxy>(L, 1);
			obj.killThread();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int startFrame(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			DownloadFileProxy obj = (DownloadFileProxy)LuaInterface.ToLua.CheckObject<DownloadFileProxy>(L, 1);
			obj.startFrame();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int stopFrame(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			DownloadFileProxy obj = (DownloadFileProxy)LuaInterface.ToLua.CheckObject<DownloadFileProxy>(L, 1);
			obj.stopFrame();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Update(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			DownloadFileProxy obj = (DownloadFileProxy)LuaInterface.ToLua.CheckObject<DownloadFileProxy>(L, 1);
			obj.Update();
			return 0;
		}
		catch (System.Exception e)
		{
			// Errors thrown by the instance method reach Lua through the same conversion as
			// argument failures.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
