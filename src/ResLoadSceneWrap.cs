/// <summary>
/// Exposes ResLoadScene to Lua through the ToLua binding layer. Register builds one class table
/// holding the methods, a constructor, string conversion and a read/write scene property. Each
/// callback reads its arguments off the Lua stack, calls the matching ResLoadScene member and
/// pushes any result, returning how many values it pushed (zero for void calls). Every callback
/// catches C# exceptions and hands them to toluaL_exception, so they do not unwind through the
/// native Lua call. Instance members expect the ResLoadScene object in stack slot 1, which Lua's
/// colon syntax supplies; static members read their own arguments from slot 1 onward.
/// </summary>
public class ResLoadSceneWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Every registration between BeginClass and EndClass lands in this one class table, so new
		// entries must go before EndClass.
		L.BeginClass(typeof(ResLoadScene), typeof(object), null);
		L.RegFunction("loader", loader);
		L.RegFunction("loader2", loader2);
		L.RegFunction("addResRef", addResRef);
		L.RegFunction("recordStartTime", recordStartTime);
		L.RegFunction("getResLoad", getResLoad);
		L.RegFunction("removeRes", removeRes);
		L.RegFunction("getTotalInScene", getTotalInScene);
		L.RegFunction("removeByScene", removeByScene);
		L.RegFunction("getCache", getCache);
		L.RegFunction("getCacheByPoolSign", getCacheByPoolSign);
		L.RegFunction("removeByType", removeByType);
		L.RegFunction("removeNoUsed", removeNoUsed);
		L.RegFunction("log", log);
		// Lua creates objects with ResLoadScene.New(), while __tostring reuses ToLua's generic
		// conversion instead of a wrapper of its own.
		L.RegFunction("New", _CreateResLoadScene);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// The scene field is exposed as a property whose reads and writes go through get_scene and
		// set_scene.
		L.RegVar("scene", get_scene, set_scene);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateResLoadScene(System.IntPtr L)
	{
		try
		{
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			// Only the zero-argument form is accepted; a call such as ResLoadScene.New(x) reaches
			// the throw below.
			if (num == 0)
			{
				ResLoadScene resLoadScene = new ResLoadScene();
				LuaInterface.ToLua.PushObject(L, resLoadScene);
				return 1;
			}
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ResLoadScene.New");
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int loader(System.IntPtr L)
	{
		try
		{
			// The count includes the instance in slot 1, so 3 means the object plus two arguments,
			// as in obj:loader(data, true).
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			ResLoadScene resLoadScene = (ResLoadScene)LuaInterface.ToLua.CheckObject<ResLoadScene>(L, 1);
			ResTempData json = (ResTempData)LuaInterface.ToLua.CheckObject<ResTempData>(L, 2);
			bool flag = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			resLoadScene.loader(json, flag);
			return 0;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int loader2(System.IntPtr L)
	{
		try
		{
			// Four slots: the instance, the ResTempData, the queue item and the boolean flag, in
			// that order.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			ResLoadScene resLoadScene = (ResLoadScene)LuaInterface.ToLua.CheckObject<ResLoadScene>(L, 1);
			ResTempData resTempData = (ResTempData)LuaInterface.ToLua.CheckObject<ResTempData>(L, 2);
			ResLoadQueueItem resLoadQueueItem = (ResLoadQueueItem)LuaInterface.ToLua.CheckObject<ResLoadQueueItem>(L, 3);
			bool flag = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			resLoadScene.loader2(resTempData, resLoadQueueItem, flag);
			return 0;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int addResRef(System.IntPtr L)
	{
		try
		{
			// A static call, so slot 1 already holds the ResTempData and no instance is expected.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ResTempData json = (ResTempData)LuaInterface.ToLua.CheckObject<ResTempData>(L, 1);
			ResLoadScene.addResRef(json);
			return 0;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int recordStartTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ResTempData json = (ResTempData)LuaInterface.ToLua.CheckObject<ResTempData>(L, 1);
			ResLoadScene.recordStartTime(json);
			return 0;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int getResLoad(System.IntPtr L)
	{
		try
		{
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			// Overloads are picked by checking types before reading: a string id is tried first,
			// then a ResTempData, and any other type or argument count falls through to the throw.
			// The ToString and ToObject reads skip further checks because CheckTypes has already
			// confirmed the type.
			if (num == 1 && LuaInterface.TypeChecker.CheckTypes<string>(L, 1))
			{
				string id = LuaInterface.ToLua.ToString(L, 1);
				ResLoadAssetBundle o = ResLoadScene.getResLoad(id);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (num == 1 && LuaInterface.TypeChecker.CheckTypes<ResTempData>(L, 1))
			{
				ResTempData tempData = (ResTempData)LuaInterface.ToLua.ToObject(L, 1);
				ResLoadAssetBundle o2 = ResLoadScene.getResLoad(tempData);
				LuaInterface.ToLua.PushObject(L, o2);
				return 1;
			}
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ResLoadScene.getResLoad");
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int removeRes(System.IntPtr L)
	{
		try
		{
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			// removeRes accepts three shapes: a string id, which pushes nothing; a lone
			// ResTempData, which passes false as the flag and pushes a boolean; or a ResTempData
			// with a boolean. For example, removeRes(data) behaves like removeRes(data, false).
			if (num == 1 && LuaInterface.TypeChecker.CheckTypes<string>(L, 1))
			{
				string id = LuaInterface.ToLua.ToString(L, 1);
				ResLoadScene.removeRes(id);
				return 0;
			}
			else if (num == 1 && LuaInterface.TypeChecker.CheckTypes<ResTempData>(L, 1))
			{
				ResTempData tempData = (ResTempData)LuaInterface.ToLua.ToObject(L, 1);
				bool o = ResLoadScene.removeRes(tempData, false);
				LuaInterface.LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (num == 2)
			{
				// Unlike the one-argument branches, slot 1 is not type-checked beforehand, so
				// CheckObject raises the Lua error itself when it is not a ResTempData.
				ResTempData tempData2 = (ResTempData)LuaInterface.ToLua.CheckObject<ResTempData>(L, 1);
				bool flag = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
				bool o2 = ResLoadScene.removeRes(tempData2, flag);
				LuaInterface.LuaDLL.lua_pushboolean(L, o2);
				return 1;
			}
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ResLoadScene.removeRes");
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int getTotalInScene(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string scene = LuaInterface.ToLua.CheckString(L, 1);
			int totalInScene = ResLoadScene.getTotalInScene(scene);
			// The count comes back to Lua as an integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, totalInScene);
			return 1;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int removeByScene(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string scene = LuaInterface.ToLua.CheckString(L, 1);
			ResLoadScene.removeByScene(scene);
			return 0;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int getCache(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Collections.Generic.List<ResLoadAssetBundle> cache = ResLoadScene.getCache();
			// The list is pushed under its exact generic type, so Lua reaches it through the
			// binding registered for that List type.
			LuaInterface.ToLua.PushSealed<System.Collections.Generic.List<ResLoadAssetBundle>>(L, cache);
			return 1;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int getCacheByPoolSign(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string poolSign = LuaInterface.ToLua.CheckString(L, 1);
			System.Collections.Generic.List<ResLoadAssetBundle> cacheByPoolSign = ResLoadScene.getCacheByPoolSign(poolSign);
			// Pushed the same way as getCache, under the List<ResLoadAssetBundle> type.
			LuaInterface.ToLua.PushSealed<System.Collections.Generic.List<ResLoadAssetBundle>>(L, cacheByPoolSign);
			return 1;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int removeByType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ResLoadScene resLoadScene = (ResLoadScene)LuaInterface.ToLua.CheckObject<ResLoadScene>(L, 1);
			// luaL_checknumber yields a double, and the cast truncates toward zero, so 2.7 from
			// Lua becomes type 2.
			int type = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			resLoadScene.removeByType(type);
			return 0;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int removeNoUsed(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			ResLoadScene.removeNoUsed();
			return 0;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int log(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ResLoadScene resLoadScene = (ResLoadScene)LuaInterface.ToLua.CheckObject<ResLoadScene>(L, 1);
			// The returned string list is pushed under its exact generic type, as the cache lists
			// are.
			System.Collections.Generic.List<string> o = resLoadScene.log();
			LuaInterface.ToLua.PushSealed<System.Collections.Generic.List<string>>(L, o);
			return 1;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_scene(System.IntPtr L)
	{
		// o is declared outside the try so that the catch can pass whatever was read from slot 1
		// to toluaL_exception, which uses it to report the nil-index message.
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A null slot 1 passes this cast and then fails on the field read below. A value of
			// another type fails the cast itself. Both cases end in the catch.
			ResLoadScene resLoadScene = (ResLoadScene)o;
			string scene = resLoadScene.scene;
			LuaInterface.LuaDLL.lua_pushstring(L, scene);
			return 1;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex, o, "attempt to index scene on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_scene(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ResLoadScene resLoadScene = (ResLoadScene)o;
			// Slot 1 holds the object and slot 2 the new value, which must pass CheckString before
			// the field is assigned.
			string scene = LuaInterface.ToLua.CheckString(L, 2);
			resLoadScene.scene = scene;
			return 0;
		}
		catch (System.Exception ex)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, ex, o, "attempt to index scene on a nil value");
		}
	}
}
