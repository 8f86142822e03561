/*
 * Exposes RalreLinMonoBehaviour to Lua scripts through tolua. Register builds a class table that
 * maps Lua names to the static callbacks below. Each callback reads its arguments from the Lua
 * stack, calls the matching member of the wrapped object and pushes any result. Methods expect the
 * object in stack slot 1, so a Lua call obj:setPosition(v) arrives with obj at 1 and v at 2.
 * Overloaded members choose a branch by stack size and by the types found from slot 2 or 3 on,
 * trying branches in the order written. Register must run on a LuaState before any script uses the
 * class.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Binds RalreLinMonoBehaviour to Lua. Each callback returns the number of values it pushed onto the
/// Lua stack. Any .NET exception is turned into a Lua error by toluaL_exception, so a bad call from
/// a script never unwinds through native Lua frames.
/// </summary>
public class RalreLinMonoBehaviourWrap
{
	/// <summary>
	/// Fills one tolua class table for RalreLinMonoBehaviour. Each RegFunction binds a Lua-visible
	/// name to a callback in this class, and each RegVar binds a field-style name to a getter and
	/// an optional setter. Every registration has to sit between BeginClass and EndClass so it
	/// lands in this class's table.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the class table with System.Object as the base type. The third argument is null;
		// no other value is given here.
		L.BeginClass(typeof(RalreLinMonoBehaviour), typeof(System.Object), null);
		L.RegFunction("GetInstanceID", GetInstanceID);
		L.RegFunction("Start", Start);
		L.RegFunction("Update", Update);
		L.RegFunction("OnDestroy", OnDestroy);
		L.RegFunction("OnDisable", OnDisable);
		L.RegFunction("OnEnable", OnEnable);
		L.RegFunction("addEventListener", addEventListener);
		L.RegFunction("removeEventListener", removeEventListener);
		L.RegFunction("haveEventListener", haveEventListener);
		L.RegFunction("removeAllEventListener", removeAllEventListener);
		L.RegFunction("dispatchEvent", dispatchEvent);
		L.RegFunction("getEventListenerTotal", getEventListenerTotal);
		L.RegFunction("sendAppEvent", sendAppEvent);
		L.RegFunction("listenerAppEvent", listenerAppEvent);
		L.RegFunction("addFrameListener", addFrameListener);
		L.RegFunction("removeFrameListener", removeFrameListener);
		L.RegFunction("addChildInRoot", addChildInRoot);
		L.RegFunction("addChild", addChild);
		L.RegFunction("getMouseOrbitTargetPos", getMouseOrbitTargetPos);
		L.RegFunction("getTransform", getTransform);
		L.RegFunction("spawn", spawn);
		L.RegFunction("despawn", despawn);
		L.RegFunction("setInterval", setInterval);
		L.RegFunction("setTimeout", setTimeout);
		L.RegFunction("clearSetTimeout", clearSetTimeout);
		L.RegFunction("clearInterval", clearInterval);
		L.RegFunction("DisposeFromLua", DisposeFromLua);
		L.RegFunction("getGameObject", getGameObject);
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("openConfirm", openConfirm);
		L.RegFunction("setPosition", setPosition);
		L.RegFunction("setRotation", setRotation);
		L.RegFunction("setLocalPosition", setLocalPosition);
		L.RegFunction("setLocalRotation", setLocalRotation);
		L.RegFunction("setScale", setScale);
		L.RegFunction("show", show);
		L.RegFunction("isShow", isShow);
		L.RegFunction("hide", hide);
		// Lua builds instances by calling RalreLinMonoBehaviour.New(), which reaches
		// _CreateRalreLinMonoBehaviour rather than a method named New on the class.
		L.RegFunction("New", _CreateRalreLinMonoBehaviour);
		// Binds the __tostring metamethod to tolua's shared ToString helper, so tostring(obj) in
		// Lua gives the .NET object's string form.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// instanceID_total and monoTotal are static members of RalreLinMonoBehaviour. A write from
		// Lua through these setters changes the single value that every instance shares, not a
		// per-object copy.
		L.RegVar("instanceID_total", get_instanceID_total, set_instanceID_total);
		L.RegVar("monoTotal", get_monoTotal, set_monoTotal);
		L.RegVar("isDispose", get_isDispose, set_isDispose);
		L.RegVar("name", get_name, set_name);
		L.RegVar("enabledEvent", get_enabledEvent, set_enabledEvent);
		// Passing null as the setter makes the name read-only from Lua. The same holds for
		// isValid, uiroot, uiCamera and transform below.
		L.RegVar("monoCacheId", get_monoCacheId, null);
		L.RegVar("isValid", get_isValid, null);
		L.RegVar("uiroot", get_uiroot, null);
		L.RegVar("uiCamera", get_uiCamera, null);
		L.RegVar("gameObject", get_gameObject, set_gameObject);
		L.RegVar("resData", get_resData, set_resData);
		L.RegVar("objCollectIndex", get_objCollectIndex, set_objCollectIndex);
		L.RegVar("enabled", get_enabled, set_enabled);
		L.RegVar("transform", get_transform, null);
		// Closes the class table. Registrations after this point would not belong to
		// RalreLinMonoBehaviour.
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateRalreLinMonoBehaviour(IntPtr L)
	{
		try
		{
			// The constructor is bound only for an empty argument list.
			// RalreLinMonoBehaviour.New() creates an object, while New(1) or New("x") gives a
			// stack count of 1 and falls to the throw below.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				RalreLinMonoBehaviour obj = new RalreLinMonoBehaviour();
				// PushObject hands the new instance to Lua as userdata, which is the single return
				// value reported by returning 1.
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: RalreLinMonoBehaviour.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetInstanceID(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckObject raises an error when slot 1 does not hold a RalreLinMonoBehaviour, so
			// the cast that follows matches the checked type. Every instance method below starts
			// this way, except those that test slot 1 with TypeChecker.
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			// Pushes whatever int the object's own GetInstanceID returns. The wrapper adds nothing
			// to that value.
			int ret = obj.GetInstanceID();
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Start(IntPtr L)
	{
		try
		{
			// Lua can call this lifecycle hook directly; the wrapper calls it like any other
			// method, with no check on call order or on whether it already ran.
			ToLua.CheckArgsCount(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			obj.Start();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			obj.Update();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnDestroy(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			// Like Start and Update, this only forwards the call. What it releases is decided
			// inside RalreLinMonoBehaviour, not here.
			obj.OnDestroy();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnDisable(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			obj.OnDisable();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnEnable(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			obj.OnEnable();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int addEventListener(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Four call shapes are accepted: (self, type, id), (self, type, callback), (self,
			// type, callback, strParam) and (self, type, id, strParam). The stack count picks
			// between the three-value and four-value pairs, and the type found in slot 3 picks
			// within a pair. For example, obj:addEventListener("click", 7) has count 3 and a
			// number in slot 3, so the first branch runs.
			if (count == 3 && TypeChecker.CheckTypes<int>(L, 3))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				string type = ToLua.CheckString(L, 2);
				// The Lua number is a double and the cast truncates toward zero, so 7.9 becomes 7
				// and -1.5 becomes -1.
				int id = (int)LuaDLL.lua_tonumber(L, 3);
				// With no fourth argument the wrapper passes string.Empty as strParam. That keeps
				// the three-value form identical to the four-value form called with "".
				obj.addEventListener(type, id, string.Empty);
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes<SandyEvent.EventCallback>(L, 3))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				string type = ToLua.CheckString(L, 2);
				// CheckTypes has already confirmed slot 3 holds a SandyEvent.EventCallback, so a
				// plain ToObject and cast are used instead of a second check.
				SandyEvent.EventCallback listener = (SandyEvent.EventCallback)ToLua.ToObject(L, 3);
				obj.addEventListener(type, listener, string.Empty);
				return 0;
			}
			else if (count == 4 && TypeChecker.CheckTypes<SandyEvent.EventCallback, string>(L, 3))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				string type = ToLua.CheckString(L, 2);
				SandyEvent.EventCallback listener = (SandyEvent.EventCallback)ToLua.ToObject(L, 3);
				// Slot 4 was type-checked as a string with slot 3 by CheckTypes<..., string>(L,
				// 3), so ToString is used here rather than CheckString.
				string strParam = ToLua.ToString(L, 4);
				obj.addEventListener(type, listener, strParam);
				return 0;
			}
			else if (count == 4 && TypeChecker.CheckTypes<int, string>(L, 3))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				string type = ToLua.CheckString(L, 2);
				int id = (int)LuaDLL.lua_tonumber(L, 3);
				string strParam = ToLua.ToString(L, 4);
				obj.addEventListener(type, id, strParam);
				return 0;
			}
			else
			{
				// Reached for any other count, or when slot 3 is neither an int nor an
				// EventCallback. The error names the method so a script can see which call failed.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: RalreLinMonoBehaviour.addEventListener");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int removeEventListener(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Accepts the same four argument shapes as addEventListener, tested in the same order,
			// and fills strParam with string.Empty when no fourth value is given. A script can
			// therefore remove a listener using the same argument list it used to add it.
			if (count == 3 && TypeChecker.CheckTypes<int>(L, 3))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				string type = ToLua.CheckString(L, 2);
				int id = (int)LuaDLL.lua_tonumber(L, 3);
				obj.removeEventListener(type, id, string.Empty);
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes<SandyEvent.EventCallback>(L, 3))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				string type = ToLua.CheckString(L, 2);
				SandyEvent.EventCallback listener = (SandyEvent.EventCallback)ToLua.ToObject(L, 3);
				obj.removeEventListener(type, listener, string.Empty);
				return 0;
			}
			else if (count == 4 && TypeChecker.CheckTypes<SandyEvent.EventCallback, string>(L, 3))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				string type = ToLua.CheckString(L, 2);
				SandyEvent.EventCallback listener = (SandyEvent.EventCallback)ToLua.ToObject(L, 3);
				string strParam = ToLua.ToString(L, 4);
				obj.removeEventListener(type, listener, strParam);
				return 0;
			}
			else if (count == 4 && TypeChecker.CheckTypes<int, string>(L, 3))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				string type = ToLua.CheckString(L, 2);
				int id = (int)LuaDLL.lua_tonumber(L, 3);
				string strParam = ToLua.ToString(L, 4);
				obj.removeEventListener(type, id, strParam);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: RalreLinMonoBehaviour.removeEventListener");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int haveEventListener(IntPtr L)
	{
		try
		{
			// Exactly two stack values are required, self and the event type. A missing or
			// non-string type raises an error through CheckArgsCount or CheckString.
			ToLua.CheckArgsCount(L, 2);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			string type = ToLua.CheckString(L, 2);
			bool ret = obj.haveEventListener(type);
			// Pushes the bool from haveEventListener as a Lua boolean.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int removeAllEventListener(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			obj.removeAllEventListener();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int dispatchEvent(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Two shapes with the same count: a string event type, or a SandyEvent object. The
			// branch is chosen only by what slot 2 holds, so obj:dispatchEvent("done") takes the
			// first and obj:dispatchEvent(evt) the second.
			if (count == 2 && TypeChecker.CheckTypes<string>(L, 2))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				// ToString is enough here because CheckTypes<string> has already accepted slot 2.
				string type = ToLua.ToString(L, 2);
				obj.dispatchEvent(type);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<SandyEvent>(L, 2))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				SandyEvent evt = (SandyEvent)ToLua.ToObject(L, 2);
				obj.dispatchEvent(evt);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: RalreLinMonoBehaviour.dispatchEvent");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getEventListenerTotal(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			string type = ToLua.CheckString(L, 2);
			// Pushes the int count returned for that event type.
			int ret = obj.getEventListenerTotal(type);
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int sendAppEvent(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Same two shapes as dispatchEvent, a string type or a SandyEvent, chosen by slot 2
			// with the stack count fixed at 2.
			if (count == 2 && TypeChecker.CheckTypes<string>(L, 2))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				string type = ToLua.ToString(L, 2);
				obj.sendAppEvent(type);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<SandyEvent>(L, 2))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				SandyEvent evt = (SandyEvent)ToLua.ToObject(L, 2);
				obj.sendAppEvent(evt);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: RalreLinMonoBehaviour.sendAppEvent");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int listenerAppEvent(IntPtr L)
	{
		try
		{
			// Only one shape is bound. CheckDelegate requires slot 3 to convert to a
			// SandyEvent.EventCallback, so a wrong value raises an error from that call rather
			// than the invalid-arguments message the overloaded methods use.
			ToLua.CheckArgsCount(L, 3);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			string type = ToLua.CheckString(L, 2);
			SandyEvent.EventCallback callback = (SandyEvent.EventCallback)ToLua.CheckDelegate<SandyEvent.EventCallback>(L, 3);
			obj.listenerAppEvent(type, callback);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int addFrameListener(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Unlike most methods here, these branches test slot 1 with TypeChecker together with
			// the other values and then read it with ToObject. With exactly three values, an int
			// in slot 2 selects the frame-rate overload and a TimerData.setFunction selects the
			// callback overload.
			if (count == 3 && TypeChecker.CheckTypes<RalreLinMonoBehaviour, int, string>(L, 1))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.ToObject(L, 1);
				int frameRate = (int)LuaDLL.lua_tonumber(L, 2);
				string name = ToLua.ToString(L, 3);
				// The three-value forms pass an empty object array, so the callee always receives
				// a non-null args array.
				int ret = obj.addFrameListener(frameRate, name, new object[0]);
				// Pushes the int that addFrameListener returns as the call's single result.
				LuaDLL.lua_pushinteger(L, ret);
				return 1;
			}
			else if (count == 3 && TypeChecker.CheckTypes<RalreLinMonoBehaviour, TimerData.setFunction, string>(L, 1))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.ToObject(L, 1);
				TimerData.setFunction fun = (TimerData.setFunction)ToLua.ToObject(L, 2);
				string name = ToLua.ToString(L, 3);
				int ret = obj.addFrameListener(fun, name, new object[0]);
				LuaDLL.lua_pushinteger(L, ret);
				return 1;
			}
			else if (TypeChecker.CheckTypes<RalreLinMonoBehaviour, TimerData.setFunction, string>(L, 1) && TypeChecker.CheckParamsType<object>(L, 4, count - 3))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.ToObject(L, 1);
				TimerData.setFunction fun = (TimerData.setFunction)ToLua.ToObject(L, 2);
				string name = ToLua.ToString(L, 3);
				// ToParamsObject copies count - 3 values starting at slot 4 into a new object
				// array, in stack order.
				object[] args = ToLua.ToParamsObject(L, 4, count - 3);
				int ret = obj.addFrameListener(fun, name, args);
				LuaDLL.lua_pushinteger(L, ret);
				return 1;
			}
			else if (TypeChecker.CheckTypes<RalreLinMonoBehaviour, int, string>(L, 1) && TypeChecker.CheckParamsType<object>(L, 4, count - 3))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.ToObject(L, 1);
				int frameRate = (int)LuaDLL.lua_tonumber(L, 2);
				string name = ToLua.ToString(L, 3);
				object[] args = ToLua.ToParamsObject(L, 4, count - 3);
				int ret = obj.addFrameListener(frameRate, name, args);
				LuaDLL.lua_pushinteger(L, ret);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: RalreLinMonoBehaviour.addFrameListener");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int removeFrameListener(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			// luaL_checknumber raises a Lua error for a non-number. The double is then truncated,
			// so 3.8 becomes 3.
			int cacheId = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.removeFrameListener(cacheId);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int addChildInRoot(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			// CheckObject with typeof(GameObject) raises an error unless slot 2 holds a
			// GameObject.
			GameObject root = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
			obj.addChildInRoot(root);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int addChild(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// With three values, addChild is called with isLocal set to true. Only the four-value
			// form lets a script choose, and luaL_checkboolean then requires a boolean in slot 4.
			if (count == 3)
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				GameObject root = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
				GameObject child = (GameObject)ToLua.CheckObject(L, 3, typeof(GameObject));
				obj.addChild(root, child, true);
				return 0;
			}
			else if (count == 4)
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				GameObject root = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
				GameObject child = (GameObject)ToLua.CheckObject(L, 3, typeof(GameObject));
				bool isLocal = LuaDLL.luaL_checkboolean(L, 4);
				obj.addChild(root, child, isLocal);
				return 0;
			}
			else
			{
				// Any count other than 3 or 4 ends here, including a call with only self and root.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: RalreLinMonoBehaviour.addChild");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getMouseOrbitTargetPos(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			Vector3 ret = obj.getMouseOrbitTargetPos();
			// The Vector3 is pushed by value through tolua's Vector3 overload.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getTransform(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			Transform ret = obj.getTransform();
			// The cast to UnityEngine.Object selects the ToLua.Push overload for Unity objects, so
			// C# overload resolution does not pick another overload.
			ToLua.Push(L, (UnityEngine.Object)ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int spawn(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			// spawn and despawn take no arguments besides self, and the wrapper returns nothing
			// for either.
			obj.spawn();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int despawn(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			obj.despawn();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setInterval(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Accepts (self, fun, interval, name) with exactly four values, or the same four
			// followed by extra arguments. For example, obj:setInterval(f, 0.5, "tick") gives
			// count 4 and the first branch. The int id from setInterval is pushed back to Lua.
			if (count == 4 && TypeChecker.CheckTypes<RalreLinMonoBehaviour, TimerData.setFunction, float, string>(L, 1))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.ToObject(L, 1);
				TimerData.setFunction fun = (TimerData.setFunction)ToLua.ToObject(L, 2);
				// The Lua double is narrowed to float, so an interval such as 0.1 keeps only float
				// precision.
				float interval = (float)LuaDLL.lua_tonumber(L, 3);
				string name = ToLua.ToString(L, 4);
				// The four-value form passes an empty array, not null, for the extra arguments.
				int ret = obj.setInterval(fun, interval, name, new object[0]);
				LuaDLL.lua_pushinteger(L, ret);
				return 1;
			}
			else if (TypeChecker.CheckTypes<RalreLinMonoBehaviour, TimerData.setFunction, float, string>(L, 1) && TypeChecker.CheckParamsType<object>(L, 5, count - 4))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.ToObject(L, 1);
				TimerData.setFunction fun = (TimerData.setFunction)ToLua.ToObject(L, 2);
				float interval = (float)LuaDLL.lua_tonumber(L, 3);
				string name = ToLua.ToString(L, 4);
				object[] args = ToLua.ToParamsObject(L, 5, count - 4);
				int ret = obj.setInterval(fun, interval, name, args);
				LuaDLL.lua_pushinteger(L, ret);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: RalreLinMonoBehaviour.setInterval");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setTimeout(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Same two shapes and slot layout as setInterval, with the float delay in slot 3 and
			// the name in slot 4.
			if (count == 4 && TypeChecker.CheckTypes<RalreLinMonoBehaviour, TimerData.setFunction, float, string>(L, 1))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.ToObject(L, 1);
				TimerData.setFunction fun = (TimerData.setFunction)ToLua.ToObject(L, 2);
				float interval = (float)LuaDLL.lua_tonumber(L, 3);
				string name = ToLua.ToString(L, 4);
				// Pushes the int returned by setTimeout. The no-extras form again passes an empty
				// args array.
				int ret = obj.setTimeout(fun, interval, name, new object[0]);
				LuaDLL.lua_pushinteger(L, ret);
				return 1;
			}
			else if (TypeChecker.CheckTypes<RalreLinMonoBehaviour, TimerData.setFunction, float, string>(L, 1) && TypeChecker.CheckParamsType<object>(L, 5, count - 4))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.ToObject(L, 1);
				TimerData.setFunction fun = (TimerData.setFunction)ToLua.ToObject(L, 2);
				float interval = (float)LuaDLL.lua_tonumber(L, 3);
				string name = ToLua.ToString(L, 4);
				object[] args = ToLua.ToParamsObject(L, 5, count - 4);
				int ret = obj.setTimeout(fun, interval, name, args);
				LuaDLL.lua_pushinteger(L, ret);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: RalreLinMonoBehaviour.setTimeout");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int clearSetTimeout(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			// luaL_checknumber rejects non-numbers, and the cast truncates, so 12.0 and 12.7 both
			// give uid 12.
			int uid = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.clearSetTimeout(uid);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int clearInterval(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			// Same checks and truncation as clearSetTimeout, forwarded to clearInterval instead.
			int uid = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.clearInterval(uid);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DisposeFromLua(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			// DisposeFromLua and Dispose are bound under separate Lua names. The wrapper calls
			// each as written and adds no extra steps to either.
			obj.DisposeFromLua();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getGameObject(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			GameObject ret = obj.getGameObject();
			// PushSealed is tolua's push for sealed types, used here because GameObject is sealed.
			ToLua.PushSealed<GameObject>(L, ret);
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
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int openConfirm(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			// CheckObject<SandyConfirmWinData> raises an error unless slot 2 holds that type, and
			// a count other than two is rejected first by CheckArgsCount.
			SandyConfirmWinData confirmData = (SandyConfirmWinData)ToLua.CheckObject<SandyConfirmWinData>(L, 2);
			obj.openConfirm(confirmData);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setPosition(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Two shapes with count 2: a string position, tested first, or a Vector3. For example,
			// obj:setPosition(Vector3.New(1, 2, 3)) fails the string test and takes the Vector3
			// branch.
			if (count == 2 && TypeChecker.CheckTypes<string>(L, 2))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				string pos = ToLua.ToString(L, 2);
				obj.setPosition(pos);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<Vector3>(L, 2))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				Vector3 position = ToLua.ToVector3(L, 2);
				obj.setPosition(position);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: RalreLinMonoBehaviour.setPosition");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setRotation(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Three shapes with count 2, tested in this order: a string, a Quaternion, then a
			// Vector3 read as euler angles. The first type test that slot 2 passes decides the
			// overload.
			if (count == 2 && TypeChecker.CheckTypes<string>(L, 2))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				string qua = ToLua.ToString(L, 2);
				obj.setRotation(qua);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<Quaternion>(L, 2))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				Quaternion rotation = ToLua.ToQuaternion(L, 2);
				obj.setRotation(rotation);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<Vector3>(L, 2))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				// A Vector3 here is forwarded to the setRotation overload that takes euler angles,
				// not treated as a position.
				Vector3 eulerAngles = ToLua.ToVector3(L, 2);
				obj.setRotation(eulerAngles);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: RalreLinMonoBehaviour.setRotation");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setLocalPosition(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Tests the Vector3 form before the string form, the reverse of the order in
			// setPosition. Each branch still requires its own type in slot 2.
			if (count == 2 && TypeChecker.CheckTypes<Vector3>(L, 2))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				Vector3 position = ToLua.ToVector3(L, 2);
				obj.setLocalPosition(position);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<string>(L, 2))
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				string pos = ToLua.ToString(L, 2);
				obj.setLocalPosition(pos);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: RalreLinMonoBehaviour.setLocalPosition");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setLocalRotation(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			// Only a string is accepted. CheckString raises an error for a Quaternion or Vector3,
			// which setRotation would have taken.
			string rotation = ToLua.CheckString(L, 2);
			obj.setLocalRotation(rotation);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setScale(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			// The stack count is checked to be two, and slot 2 is read with ToVector3 without
			// first testing its type through TypeChecker, unlike the overloaded setters above.
			Vector3 scale = ToLua.ToVector3(L, 2);
			obj.setScale(scale);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int show(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// With only self, show is called with false. Passing a boolean in slot 2 sets
			// axitMode, and any other count raises the invalid-arguments error.
			if (count == 1)
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				obj.show(false);
				return 0;
			}
			else if (count == 2)
			{
				RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
				bool axitMode = LuaDLL.luaL_checkboolean(L, 2);
				obj.show(axitMode);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: RalreLinMonoBehaviour.show");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int isShow(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			// Pushes the bool from isShow as a Lua boolean.
			bool ret = obj.isShow();
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int hide(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)ToLua.CheckObject<RalreLinMonoBehaviour>(L, 1);
			obj.hide();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_instanceID_total(IntPtr L)
	{
		try
		{
			// Static getters read no stack slots at all. They only push the current class-wide
			// value.
			LuaDLL.lua_pushinteger(L, RalreLinMonoBehaviour.instanceID_total);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_monoTotal(IntPtr L)
	{
		try
		{
			// Pushes the shared monoTotal value, the same for every instance.
			LuaDLL.lua_pushinteger(L, RalreLinMonoBehaviour.monoTotal);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isDispose(IntPtr L)
	{
		// o is declared outside the try so the catch block can pass it to toluaL_exception
		// together with a message naming the field. It is still null when slot 1 gave no object,
		// which lets the error handler report a nil index.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// A value of another type in slot 1 makes this cast throw, while a nil gives a null
			// obj and the member access on the next line throws. The catch below turns both into
			// Lua errors.
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			bool ret = obj.isDispose;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isDispose on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			string ret = obj.name;
			// The string is pushed as a Lua string, so Lua gets a copy of the text rather than a
			// reference to the .NET object.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index name on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_enabledEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			bool ret = obj.enabledEvent;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index enabledEvent on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_monoCacheId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			// Read-only from Lua: no setter was registered for monoCacheId, so only this getter
			// exists.
			int ret = obj.monoCacheId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index monoCacheId on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isValid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			// isValid is read-only from Lua and is pushed as a boolean.
			bool ret = obj.isValid;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isValid on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_uiroot(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			ISandyUIRoot ret = obj.uiroot;
			// uiroot is typed as the ISandyUIRoot interface, so PushObject is used instead of a
			// sealed or Unity-specific push.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index uiroot on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_uiCamera(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			Camera ret = obj.uiCamera;
			// Camera is sealed, so it goes through PushSealed like GameObject.
			ToLua.PushSealed<Camera>(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index uiCamera on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_gameObject(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			GameObject ret = obj.gameObject;
			// The value is pushed through PushSealed<GameObject>, the same push used by
			// getGameObject.
			ToLua.PushSealed<GameObject>(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index gameObject on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_resData(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			ResTempData ret = obj.resData;
			// ResTempData is pushed with PushObject, and set_resData accepts the same type back
			// through CheckObject.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index resData on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_objCollectIndex(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			int ret = obj.objCollectIndex;
			// Pushes the int index. set_objCollectIndex below truncates any fractional number
			// written from Lua.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index objCollectIndex on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_enabled(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			bool ret = obj.enabled;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index enabled on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_transform(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			Transform ret = obj.transform;
			// Same UnityEngine.Object cast as in getTransform, so the property and the method push
			// the Transform through the same overload.
			ToLua.Push(L, (UnityEngine.Object)ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index transform on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_instanceID_total(IntPtr L)
	{
		try
		{
			// The new value is read from slot 2. luaL_checknumber rejects non-numbers, and the
			// cast truncates, so 4.9 stores 4.
			int value = (int)LuaDLL.luaL_checknumber(L, 2);
			RalreLinMonoBehaviour.instanceID_total = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_monoTotal(IntPtr L)
	{
		try
		{
			// Writes the shared monoTotal for every instance, with the same number check and
			// truncation as instanceID_total.
			int value = (int)LuaDLL.luaL_checknumber(L, 2);
			RalreLinMonoBehaviour.monoTotal = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isDispose(IntPtr L)
	{
		object o = null;

		try
		{
			// Instance setters take the target from slot 1 and the value from slot 2. A nil target
			// passes the cast as null and is only caught at the assignment, after the value in
			// slot 2 has already been checked.
			o = ToLua.ToObject(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			// luaL_checkboolean requires a real boolean in slot 2.
			bool value = LuaDLL.luaL_checkboolean(L, 2);
			obj.isDispose = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isDispose on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			// CheckString raises an error for a non-string value before the name is changed.
			string value = ToLua.CheckString(L, 2);
			obj.name = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index name on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_enabledEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			bool value = LuaDLL.luaL_checkboolean(L, 2);
			// Stores the boolean only after luaL_checkboolean has accepted slot 2.
			obj.enabledEvent = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index enabledEvent on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_gameObject(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			// Slot 2 must hold a GameObject or CheckObject raises an error, so this setter never
			// assigns a value of another type.
			GameObject value = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
			obj.gameObject = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index gameObject on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_resData(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			// CheckObject<ResTempData> requires that type in slot 2 before the assignment is made.
			ResTempData value = (ResTempData)ToLua.CheckObject<ResTempData>(L, 2);
			obj.resData = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index resData on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_objCollectIndex(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			// Number check and truncation as in the static setters: 2.5 stores 2.
			int value = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.objCollectIndex = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index objCollectIndex on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_enabled(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RalreLinMonoBehaviour obj = (RalreLinMonoBehaviour)o;
			// Assigns the checked boolean to enabled, the same member that get_enabled reads.
			bool value = LuaDLL.luaL_checkboolean(L, 2);
			obj.enabled = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index enabled on a nil value");
		}
	}
}
