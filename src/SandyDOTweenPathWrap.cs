/// <summary>
/// Exposes the SandyDOTweenPath type to Lua scripts through the tolua binding layer, so scripts can
/// build a path tween, drive its playback and read or change its settings. Register has to run
/// against a LuaState before any script calls New or touches these members, because it is what
/// attaches every callback below to the Lua class table. Each callback gets the raw Lua state and
/// reads its arguments by stack index: the target object at index 1 and any value at index 2. It
/// converts them to C# types, forwards them to the object and returns how many values it pushed
/// back. Any C# exception raised along the way is caught and turned into a Lua error.
/// </summary>
public class SandyDOTweenPathWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the class table for SandyDOTweenPath with SandyDOTweenBase as its base type, so
		// members bound for the base stay reachable from Lua; every RegFunction and RegVar call
		// must sit between this and EndClass.
		L.BeginClass(typeof(SandyDOTweenPath), typeof(SandyDOTweenBase));
		// Names are registered with the exact casing Lua scripts must use, e.g. obj:play() rather
		// than Play.
		L.RegFunction("setUnscaledTime", setUnscaledTime);
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("play", play);
		L.RegFunction("pause", pause);
		L.RegFunction("stop", stop);
		L.RegFunction("resume", resume);
		L.RegFunction("playForward", playForward);
		// "New" maps to the constructor callback, so Lua creates instances with
		// SandyDOTweenPath.New(gameObject, number).
		L.RegFunction("New", _CreateSandyDOTweenPath);
		// Hooks the __tostring metamethod so tostring(obj) on the Lua side yields text for the
		// wrapped object.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter, letting Lua read obj.orientType and assign
		// obj.orientType = value as if it were a field.
		L.RegVar("orientType", get_orientType, set_orientType);
		L.RegVar("pathColor", get_pathColor, set_pathColor);
		L.RegVar("pathMode", get_pathMode, set_pathMode);
		L.RegVar("pathResolution", get_pathResolution, set_pathResolution);
		L.RegVar("pathType", get_pathType, set_pathType);
		L.RegVar("delay", get_delay, set_delay);
		L.RegVar("assignForwardAndUp", get_assignForwardAndUp, set_assignForwardAndUp);
		L.RegVar("lookAhead", get_lookAhead, set_lookAhead);
		L.RegVar("lookAtPosition", get_lookAtPosition, set_lookAtPosition);
		L.RegVar("lookAtTransform", get_lookAtTransform, set_lookAtTransform);
		L.RegVar("isClosedPath", get_isClosedPath, set_isClosedPath);
		L.RegVar("onFinish", get_onFinish, set_onFinish);
		L.RegVar("waypoints", get_waypoints, set_waypoints);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native callback matching LuaCSFunction, which
	/// ahead-of-time compiled platforms need in order to call it from the Lua runtime.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSandyDOTweenPath(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua passed, e.g. SandyDOTweenPath.New(go,
			// 1.5) yields 2.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the two-argument form is accepted; a call with 1 or 3 arguments skips this
			// block and ends in the "invalid arguments" Lua error below.
			if (count == 2)
			{
				// CheckObject raises an error if the first argument is not a GameObject, so the
				// constructor never runs with the wrong type in that slot.
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
				// Lua numbers arrive as doubles and are narrowed to float, so 1.5 passes through
				// unchanged while 0.1 becomes the nearest float.
				float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				SandyDOTweenPath obj = new SandyDOTweenPath(arg0,arg1);
				// Pushes the new object onto the Lua stack; returning 1 tells Lua the call
				// produced one value.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SandyDOTweenPath.New");
		}
		catch (System.Exception e)
		{
			// Converts any C# exception, including one thrown inside the SandyDOTweenPath
			// constructor, into a Lua error instead of letting it unwind through the native
			// caller.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setUnscaledTime(System.IntPtr L)
	{
		try
		{
			// Exactly one argument is required: the object itself, supplied by colon syntax
			// obj:setUnscaledTime(); a dot call without the object, or one with an extra argument,
			// fails here.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject<T> rejects a first argument that is not a SandyDOTweenPath, so the call
			// below runs on an actual instance.
			SandyDOTweenPath obj = (SandyDOTweenPath)LuaInterface.ToLua.CheckObject<SandyDOTweenPath>(L, 1);
			obj.setUnscaledTime();
			// Returns 0 because nothing is pushed back to Lua.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)LuaInterface.ToLua.CheckObject<SandyDOTweenPath>(L, 1);
			// This callback only forwards to Dispose; it does nothing to the Lua-side reference,
			// so Lua code can still hold and use the object afterwards.
			obj.Dispose();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int play(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)LuaInterface.ToLua.CheckObject<SandyDOTweenPath>(L, 1);
			// play, pause, stop, resume and playForward all share this shape: one argument check,
			// a type check, a single forwarding call and no return values.
			obj.play();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int pause(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)LuaInterface.ToLua.CheckObject<SandyDOTweenPath>(L, 1);
			obj.pause();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int stop(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)LuaInterface.ToLua.CheckObject<SandyDOTweenPath>(L, 1);
			obj.stop();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int resume(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)LuaInterface.ToLua.CheckObject<SandyDOTweenPath>(L, 1);
			obj.resume();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int playForward(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)LuaInterface.ToLua.CheckObject<SandyDOTweenPath>(L, 1);
			obj.playForward();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_orientType(System.IntPtr L)
	{
		// o is declared outside the try so the catch can hand the retrieved object, or null, to
		// the error routine along with a message naming the property.
		object o = null;

		try
		{
			// Getters skip the argument-count check; index 1 holds the object being indexed when
			// Lua evaluates obj.orientType.
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A null o casts without error, and the member read on the next line then throws
			// NullReferenceException, which reaches the catch with o still null; an object of
			// another type throws InvalidCastException here instead.
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			DG.Tweening.Plugins.Options.OrientType ret = obj.orientType;
			// Enum values go through the generic ToLua.Push, unlike the int, float and bool
			// getters below, which use the raw Lua push functions.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// The message is passed together with o so a failure caused by a missing object can be
			// reported as indexing a nil value.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index orientType on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_pathColor(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			UnityEngine.Color ret = obj.pathColor;
			// Color is a struct, so Lua receives a copy; changing it on the Lua side does not
			// alter pathColor until it is assigned back through the setter.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index pathColor on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_pathMode(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			DG.Tweening.PathMode ret = obj.pathMode;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index pathMode on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_pathResolution(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			int ret = obj.pathResolution;
			// pathResolution goes out as a Lua integer rather than a floating-point number.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index pathResolution on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_pathType(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			DG.Tweening.PathType ret = obj.pathType;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index pathType on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_delay(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			float ret = obj.delay;
			// delay is widened from float to the double Lua uses, so a stored 0.1f shows up in Lua
			// as about 0.100000001.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index delay on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_assignForwardAndUp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			bool ret = obj.assignForwardAndUp;
			// Booleans use lua_pushboolean so Lua sees true or false, not 1 or 0.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index assignForwardAndUp on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_lookAhead(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			float ret = obj.lookAhead;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index lookAhead on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_lookAtPosition(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			UnityEngine.Vector3 ret = obj.lookAtPosition;
			// Vector3 is a struct, so as with pathColor the pushed value is a copy and edits in
			// Lua need the setter to take effect.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index lookAtPosition on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_lookAtTransform(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			UnityEngine.Transform ret = obj.lookAtTransform;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index lookAtTransform on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_isClosedPath(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			bool ret = obj.isClosedPath;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index isClosedPath on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_onFinish(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			System.Action ret = obj.onFinish;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onFinish on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_waypoints(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			UnityEngine.Vector3[] ret = obj.waypoints;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index waypoints on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_orientType(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			// The new value is read from index 2, after the object at index 1; CheckObject raises
			// an error unless it is an OrientType value.
			DG.Tweening.Plugins.Options.OrientType arg0 = (DG.Tweening.Plugins.Options.OrientType)LuaInterface.ToLua.CheckObject(L, 2, typeof(DG.Tweening.Plugins.Options.OrientType));
			obj.orientType = arg0;
			// Setters push nothing, so they return 0.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index orientType on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_pathColor(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			// ToColor reads the value without the Check-style validation used for the enum and
			// number setters.
			UnityEngine.Color arg0 = LuaInterface.ToLua.ToColor(L, 2);
			obj.pathColor = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index pathColor on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_pathMode(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			DG.Tweening.PathMode arg0 = (DG.Tweening.PathMode)LuaInterface.ToLua.CheckObject(L, 2, typeof(DG.Tweening.PathMode));
			obj.pathMode = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index pathMode on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_pathResolution(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			// The Lua number is truncated toward zero by the int cast, so 2.9 becomes 2 and -2.9
			// becomes -2; a number outside the int range gives an unspecified result in the
			// default unchecked context.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.pathResolution = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index pathResolution on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_pathType(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			DG.Tweening.PathType arg0 = (DG.Tweening.PathType)LuaInterface.ToLua.CheckObject(L, 2, typeof(DG.Tweening.PathType));
			obj.pathType = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index pathType on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_delay(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			// Narrowed from double to float, as in the constructor.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.delay = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index delay on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_assignForwardAndUp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			// Reads index 2 as a C# bool through luaL_checkboolean, the same call set_isClosedPath
			// uses.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.assignForwardAndUp = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index assignForwardAndUp on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_lookAhead(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.lookAhead = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index lookAhead on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_lookAtPosition(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			// ToVector3 converts the Lua value at index 2 without the type check that CheckObject
			// applies in the enum setters.
			UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
			obj.lookAtPosition = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index lookAtPosition on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_lookAtTransform(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			// CheckObject<Transform> requires a Transform at index 2; whether nil is accepted to
			// clear the target is decided inside tolua, not by this code.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject<UnityEngine.Transform>(L, 2);
			obj.lookAtTransform = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index lookAtTransform on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_isClosedPath(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.isClosedPath = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index isClosedPath on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_onFinish(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			// CheckDelegate wraps a Lua function passed at index 2 as a System.Action, so C# code
			// that invokes onFinish calls back into Lua.
			System.Action arg0 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 2);
			// Plain assignment replaces any previous delegate rather than combining with it.
			obj.onFinish = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onFinish on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_waypoints(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenPath obj = (SandyDOTweenPath)o;
			// CheckStructArray builds a Vector3[] from the Lua value at index 2; the assignment
			// replaces the whole waypoints array, so changing one point from Lua means sending the
			// full array again.
			UnityEngine.Vector3[] arg0 = LuaInterface.ToLua.CheckStructArray<UnityEngine.Vector3>(L, 2);
			obj.waypoints = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index waypoints on a nil value");
		}
	}
}
