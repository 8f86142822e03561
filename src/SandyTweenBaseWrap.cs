/*
 * Exposes SandyTweenBase to Lua scripts through the ToLua binding layer. Register declares the
 * class, its methods, its constructor and its fields with the Lua state, and each static callback
 * below reads its arguments from the Lua stack. Instance methods and field accessors take the
 * tween at stack slot 1, and setters take the new value at slot 2. Each callback returns the
 * number of values it pushed back to Lua. Any C# exception is caught and turned into a Lua error
 * by toluaL_exception rather than leaving the callback.
 */
using System;
using UnityEngine;

public class SandyTweenBaseWrap {
	/// <summary>
	/// Every RegFunction and RegVar call must sit between BeginClass and EndClass so it attaches to
	/// the SandyTweenBase table. The string given to each is the exact name Lua scripts use, so
	/// renaming one breaks scripts that call it.
	/// </summary>
	public static void Register(LuaInterface.LuaState L) {
		// The base class is registered alongside the type, so scripts can also reach members that
		// RalreLinMonoBehaviour exposes through its own registration.
		L.BeginClass(typeof(SandyTweenBase), typeof(RalreLinMonoBehaviour));
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("setUnscaledTime", setUnscaledTime);
		L.RegFunction("play", play);
		L.RegFunction("isRunning", isRunning);
		L.RegFunction("stop", stop);
		L.RegFunction("reverse", reverse);
		L.RegFunction("addTween", addTween);
		L.RegFunction("removeTween", removeTween);
		L.RegFunction("stopAllTweens", stopAllTweens);
		L.RegFunction("pause", pause);
		L.RegFunction("resume", resume);
		// Lua scripts call New, not the C# constructor name, so "New" is mapped to the constructor
		// callback.
		L.RegFunction("New", _CreateSandyTweenBase);
		// The __tostring metamethod lets Lua's tostring() on a tween instance go through ToLua's
		// shared conversion.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// RegVar pairs a getter with a setter, so scripts read and assign these like plain fields,
		// for example t.duration = 2.
		L.RegVar("target", get_target, set_target);
		L.RegVar("fromPoss", get_fromPoss, set_fromPoss);
		L.RegVar("toPoss", get_toPoss, set_toPoss);
		L.RegVar("repeatBool", get_repeatBool, set_repeatBool);
		// The Lua-side name matches the C# member spelling exactly, so scripts must use this same
		// spelling.
		L.RegVar("repeatTeverseBool", get_repeatTeverseBool, set_repeatTeverseBool);
		L.RegVar("tweenIndex", get_tweenIndex, set_tweenIndex);
		L.RegVar("reverseBool", get_reverseBool, set_reverseBool);
		L.RegVar("fromPos", get_fromPos, set_fromPos);
		L.RegVar("toPos", get_toPos, set_toPos);
		L.RegVar("duration", get_duration, set_duration);
		L.RegVar("delay", get_delay, set_delay);
		L.RegVar("methodType", get_methodType, set_methodType);
		L.EndClass();
	}
	
	/// <summary>
	/// The attribute marks the static method as a native Lua callback, which ahead-of-time compiled
	/// platforms need in order to marshal it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSandyTweenBase(System.IntPtr L) {
		try {
			// lua_gettop gives the number of arguments passed. Only the two-argument form is
			// accepted: New(go, 0.5) gives 2 and builds a tween, while New(go) gives 1 and falls
			// through to the error branch.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 2) {
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
				// luaL_checknumber returns a double, which is narrowed to float, so very precise
				// Lua numbers lose digits here.
				float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				SandyTweenBase obj = new SandyTweenBase(arg0,arg1);
				// The new tween is pushed as userdata, and returning 1 tells Lua that one result
				// is on the stack.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else {
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SandyTweenBase.New");
			}
		}
		catch(Exception e) {
			// The exception is converted to a Lua error so the failure reaches the calling script
			// instead of escaping the native callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(System.IntPtr L) {
		try {
			// Exactly one argument is required, the tween itself, as passed by colon syntax
			// t:Dispose(). A dot call with no argument gives a count of 0 and raises a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyTweenBase obj = (SandyTweenBase)LuaInterface.ToLua.CheckObject<SandyTweenBase>(L, 1);
			// Returning 0 means the Lua call yields no values.
			obj.Dispose();
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setUnscaledTime(System.IntPtr L) {
		try {
			// Calling t:setUnscaledTime() passes only the receiver, so no time value can be given
			// from Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyTweenBase obj = (SandyTweenBase)LuaInterface.ToLua.CheckObject<SandyTweenBase>(L, 1);
			obj.setUnscaledTime();
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int play(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyTweenBase obj = (SandyTweenBase)LuaInterface.ToLua.CheckObject<SandyTweenBase>(L, 1);
			obj.play();
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isRunning(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyTweenBase obj = (SandyTweenBase)LuaInterface.ToLua.CheckObject<SandyTweenBase>(L, 1);
			// The C# bool becomes a Lua boolean, so scripts can test it directly in an if.
			bool o = obj.isRunning();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int stop(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyTweenBase obj = (SandyTweenBase)LuaInterface.ToLua.CheckObject<SandyTweenBase>(L, 1);
			obj.stop();
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int reverse(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyTweenBase obj = (SandyTweenBase)LuaInterface.ToLua.CheckObject<SandyTweenBase>(L, 1);
			obj.reverse();
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int addTween(System.IntPtr L) {
		try {
			// addTween is static on SandyTweenBase, so the single argument is the tween being
			// passed in, not a receiver. Both SandyTweenBase.addTween(t) and t:addTween() put one
			// value on the stack and pass this check.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyTweenBase arg0 = (SandyTweenBase)LuaInterface.ToLua.CheckObject<SandyTweenBase>(L, 1);
			SandyTweenBase.addTween(arg0);
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int removeTween(System.IntPtr L) {
		try {
			// removeTween follows the same one-argument pattern as addTween and forwards the given
			// tween to the static method.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyTweenBase arg0 = (SandyTweenBase)LuaInterface.ToLua.CheckObject<SandyTweenBase>(L, 1);
			SandyTweenBase.removeTween(arg0);
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int stopAllTweens(System.IntPtr L) {
		try {
			// stopAllTweens takes no arguments. A colon call such as t:stopAllTweens() pushes the
			// tween as an extra argument, fails this count check and raises an error.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			SandyTweenBase.stopAllTweens();
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int pause(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyTweenBase obj = (SandyTweenBase)LuaInterface.ToLua.CheckObject<SandyTweenBase>(L, 1);
			// pause and resume are forwarded without arguments. Any pause state lives in
			// SandyTweenBase itself, not in this wrapper.
			obj.pause();
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int resume(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyTweenBase obj = (SandyTweenBase)LuaInterface.ToLua.CheckObject<SandyTweenBase>(L, 1);
			obj.resume();
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_target(System.IntPtr L) {
		// o is declared outside the try so the catch can pass it to toluaL_exception. When the
		// receiver was nil, that lets the error carry the supplied "attempt to index" message.
		object o = null;
		
		try {
			// ToObject does no type check here. A wrong type fails the cast on the next line, and
			// a nil receiver fails on the field read; both land in the catch below.
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			UnityEngine.GameObject ret = obj.target;
			// GameObject is a sealed class, so the sealed-type push applies.
			LuaInterface.ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index target on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_fromPoss(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			string ret = obj.fromPoss;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index fromPoss on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_toPoss(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			string ret = obj.toPoss;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index toPoss on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_repeatBool(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			bool ret = obj.repeatBool;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index repeatBool on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_repeatTeverseBool(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			bool ret = obj.repeatTeverseBool;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index repeatTeverseBool on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_tweenIndex(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			// tweenIndex is pushed as a Lua integer, not a float.
			int ret = obj.tweenIndex;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index tweenIndex on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_reverseBool(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			bool ret = obj.reverseBool;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index reverseBool on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_fromPos(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			UnityEngine.Vector3 ret = obj.fromPos;
			// Vector3 is a value type, so Lua receives a copy. Changing t.fromPos.x in a script
			// leaves the tween unchanged until the whole vector is assigned back through the
			// setter.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index fromPos on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_toPos(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			UnityEngine.Vector3 ret = obj.toPos;
			// As with fromPos, the returned vector is a copy, so the tween changes only when a
			// whole vector is assigned through the setter.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index toPos on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_duration(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			float ret = obj.duration;
			// The float field widens to a double for Lua, so a stored 0.1f reads back as
			// 0.100000001490116 rather than 0.1.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index duration on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_delay(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			float ret = obj.delay;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index delay on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_methodType(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			// methodType is pushed as an integer. Any meaning of its values is defined by
			// SandyTweenBase, not here.
			int ret = obj.methodType;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index methodType on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_target(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			// In a field assignment, slot 1 is the tween and slot 2 is the assigned value.
			// CheckObject raises a Lua error if slot 2 is not a GameObject.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.target = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index target on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_fromPoss(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			// CheckString raises a Lua error when slot 2 cannot be read as a string.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.fromPoss = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index fromPoss on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_toPoss(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.toPoss = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index toPoss on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_repeatBool(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			// luaL_checkboolean expects a Lua boolean at slot 2. Scripts should assign true or
			// false rather than relying on truthy values such as 1.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.repeatBool = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index repeatBool on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_repeatTeverseBool(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.repeatTeverseBool = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index repeatTeverseBool on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_tweenIndex(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			// The double from Lua is cast to int, which truncates toward zero: 2.7 becomes 2 and
			// -1.5 becomes -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.tweenIndex = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index tweenIndex on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_reverseBool(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.reverseBool = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index reverseBool on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_fromPos(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			// ToVector3 converts the Lua-side vector at slot 2 into a fresh C# Vector3, which is
			// then stored by value.
			UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
			obj.fromPos = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index fromPos on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_toPos(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			// Like set_fromPos, this stores a converted copy, so later changes to the Lua vector
			// do not reach the tween.
			UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
			obj.toPos = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index toPos on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_duration(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			// The assigned number is narrowed from double to float, so 0.1 is stored as 0.1f.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.duration = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index duration on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_delay(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			// delay follows the same narrowing as duration. Negative values are stored as given,
			// because this wrapper applies no range check.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.delay = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index delay on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_methodType(System.IntPtr L) {
		object o = null;
		
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			SandyTweenBase obj = (SandyTweenBase)o;
			// Fractional values are truncated before storing, so assigning 1.9 stores 1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.methodType = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index methodType on a nil value");
		}
	}
}
