/*
 * Exposes SandyDOTweenBase to Lua through ToLua. Register builds the Lua class table: it binds a
 * constructor, instance and static methods, and a getter/setter pair for each field. Lua then
 * calls the static callbacks below with their arguments on the Lua stack. Each callback reads
 * arguments by stack index, calls into SandyDOTweenBase, pushes any result and returns how many
 * values it pushed. Any exception thrown inside is caught and turned into a Lua error by
 * toluaL_exception, so a C# failure shows up in the calling script as an error.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no state of its own. Every value read or written lives on the SandyDOTweenBase instance
/// that Lua passes as argument 1, or on SandyDOTweenBase's static members.
/// </summary>
public class SandyDOTweenBaseWrap
{
	/// <summary>
	/// Must run before any Lua script touches SandyDOTweenBase. The class is registered with
	/// RalreLinMonoBehaviour as its base, so members registered for that base stay visible from Lua
	/// on this type.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Every RegFunction and RegVar below attaches to the class table opened here, so new
		// bindings must stay between this call and EndClass.
		L.BeginClass(typeof(SandyDOTweenBase), typeof(RalreLinMonoBehaviour));
		// Lua names match the C# members. Instance methods expect the object as argument 1, so
		// scripts call them with colon syntax, for example obj:play().
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("setUnscaledTime", setUnscaledTime);
		L.RegFunction("GetTween", GetTween);
		L.RegFunction("play", play);
		L.RegFunction("stop", stop);
		L.RegFunction("pause", pause);
		L.RegFunction("reverse", reverse);
		// These three bind static members of SandyDOTweenBase, so Lua calls them with dot syntax
		// on the class table, for example SandyDOTweenBase.addDOTween(anim). Colon syntax would
		// push an extra argument and fail the count check.
		L.RegFunction("addDOTween", addDOTween);
		L.RegFunction("removeDOTween", removeDOTween);
		L.RegFunction("stopAllDOTweens", stopAllDOTweens);
		L.RegFunction("resume", resume);
		// Lua constructs instances with SandyDOTweenBase.New(gameObject, number), which runs
		// _CreateSandyDOTweenBase.
		L.RegFunction("New", _CreateSandyDOTweenBase);
		// Lets tostring(obj) in Lua produce a readable value instead of a raw userdata address.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter: reading obj.doTween in Lua runs get_doTween,
		// and assigning obj.doTween = v runs set_doTween with (obj, v) on the stack.
		L.RegVar("doTween", get_doTween, set_doTween);
		L.RegVar("easeType", get_easeType, set_easeType);
		L.RegVar("OnCompleteHandler", get_OnCompleteHandler, set_OnCompleteHandler);
		L.RegVar("isPlayForward", get_isPlayForward, set_isPlayForward);
		L.RegVar("loopNum", get_loopNum, set_loopNum);
		L.RegVar("fromAnchor", get_fromAnchor, set_fromAnchor);
		L.RegVar("target", get_target, set_target);
		L.RegVar("component", get_component, set_component);
		L.RegVar("repeatBool", get_repeatBool, set_repeatBool);
		L.RegVar("repeatTeverseBool", get_repeatTeverseBool, set_repeatTeverseBool);
		L.RegVar("reverseBool", get_reverseBool, set_reverseBool);
		L.RegVar("fromPoss", get_fromPoss, set_fromPoss);
		L.RegVar("toPoss", get_toPoss, set_toPoss);
		L.RegVar("autoPlay", get_autoPlay, set_autoPlay);
		L.RegVar("duration", get_duration, set_duration);
		L.RegVar("fromPos", get_fromPos, set_fromPos);
		L.RegVar("toPos", get_toPos, set_toPos);
		L.RegVar("autoKill", get_autoKill, set_autoKill);
		L.EndClass();
	}

	/// <summary>
	/// Marks the method as a native-callable Lua C function, which ahead-of-time compiled Unity
	/// builds need in order to call back into a static C# method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSandyDOTweenBase(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua passed, since the constructor is called
			// with dot syntax and has no implicit self.
			int count = LuaDLL.lua_gettop(L);

			// Only the two-argument form is accepted. New(go) gives count 1 and New(go, 1, x)
			// gives count 3; both fall through to the throw below.
			if (count == 2)
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
				// Lua numbers arrive as double and are narrowed to float here, so 0.1 is stored as
				// the nearest float rather than exactly.
				float arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
				SandyDOTweenBase obj = new SandyDOTweenBase(arg0, arg1);
				// The new instance is pushed as userdata and the 1 returned tells Lua it is the
				// single result.
				ToLua.PushObject(L, obj);
				return 1;
			}
			// Raises a Lua error naming the constructor when the argument count does not match.
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SandyDOTweenBase.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		try
		{
			// Exactly one argument, the instance itself, is allowed, so calling
			// SandyDOTweenBase.Dispose() with no object fails here before anything runs.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua argument error if argument 1 is not a SandyDOTweenBase, so
			// obj is known to be the right type past this line.
			SandyDOTweenBase obj = (SandyDOTweenBase)ToLua.CheckObject<SandyDOTweenBase>(L, 1);
			obj.Dispose();
			// Returning 0 tells Lua the call produces no values.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Lua form: obj:setUnscaledTime(), with no extra arguments and no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setUnscaledTime(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenBase obj = (SandyDOTweenBase)ToLua.CheckObject<SandyDOTweenBase>(L, 1);
			obj.setUnscaledTime();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTween(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenBase obj = (SandyDOTweenBase)ToLua.CheckObject<SandyDOTweenBase>(L, 1);
			// Hands the instance's Tween to Lua so scripts can work with the underlying DOTween
			// object directly.
			DG.Tweening.Tween o = obj.GetTween();
			ToLua.PushObject(L, o);
			// One value is left on the stack for the caller.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Lua form: obj:play(). Any extra argument makes CheckArgsCount raise an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int play(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenBase obj = (SandyDOTweenBase)ToLua.CheckObject<SandyDOTweenBase>(L, 1);
			obj.play();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Lua form: obj:stop(), no result values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int stop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenBase obj = (SandyDOTweenBase)ToLua.CheckObject<SandyDOTweenBase>(L, 1);
			obj.stop();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Lua form: obj:pause(), no result values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int pause(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenBase obj = (SandyDOTweenBase)ToLua.CheckObject<SandyDOTweenBase>(L, 1);
			obj.pause();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Lua form: obj:reverse(), no result values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int reverse(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenBase obj = (SandyDOTweenBase)ToLua.CheckObject<SandyDOTweenBase>(L, 1);
			obj.reverse();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int addDOTween(IntPtr L)
	{
		try
		{
			// Argument 1 is the DOTweenAnimation itself, not a SandyDOTweenBase, because the
			// target method is static.
			ToLua.CheckArgsCount(L, 1);
			DG.Tweening.DOTweenAnimation arg0 = (DG.Tweening.DOTweenAnimation)ToLua.CheckObject<DG.Tweening.DOTweenAnimation>(L, 1);
			SandyDOTweenBase.addDOTween(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int removeDOTween(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DG.Tweening.DOTweenAnimation arg0 = (DG.Tweening.DOTweenAnimation)ToLua.CheckObject<DG.Tweening.DOTweenAnimation>(L, 1);
			// Same static pattern as addDOTween: the animation at argument 1 goes to the static
			// removeDOTween.
			SandyDOTweenBase.removeDOTween(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int stopAllDOTweens(IntPtr L)
	{
		try
		{
			// Exactly zero arguments are accepted, so only SandyDOTweenBase.stopAllDOTweens()
			// works. Calling it with colon syntax passes self and fails here.
			ToLua.CheckArgsCount(L, 0);
			SandyDOTweenBase.stopAllDOTweens();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Lua form: obj:resume(), no result values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int resume(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenBase obj = (SandyDOTweenBase)ToLua.CheckObject<SandyDOTweenBase>(L, 1);
			obj.resume();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_doTween(IntPtr L)
	{
		// Declared outside the try so the catch can pass the receiver to toluaL_exception along
		// with the nil-access message.
		object obj = null;
		try
		{
			// ToObject does no type check. The cast on the next line throws InvalidCastException
			// for a wrong type. A nil receiver gives null, and the field read then throws
			// NullReferenceException, which the catch turns into the "attempt to index" error.
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			DG.Tweening.DOTweenAnimation ret = self.doTween;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index doTween on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_easeType(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			DG.Tweening.Ease ret = self.easeType;
			// Ease is an enum and goes through the general Push, so Lua receives ToLua's enum
			// value rather than a plain number.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index easeType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnCompleteHandler(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			DG.Tweening.TweenCallback ret = self.OnCompleteHandler;
			// Pushes the current completion delegate, so Lua can read back a handler set from
			// either C# or Lua.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index OnCompleteHandler on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isPlayForward(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			bool ret = self.isPlayForward;
			// The C# bool maps directly onto a Lua boolean.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index isPlayForward on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loopNum(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			int ret = self.loopNum;
			// Pushed as a Lua integer, so the value comes back without a fractional part.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index loopNum on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fromAnchor(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			bool ret = self.fromAnchor;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index fromAnchor on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_target(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			UnityEngine.GameObject ret = self.target;
			// GameObject is sealed, so PushSealed can push it under its exact type without working
			// out a more derived type at run time.
			ToLua.PushSealed<UnityEngine.GameObject>(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index target on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_component(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			UnityEngine.Component ret = self.component;
			// Uses the general Push because a Component value can be any of its subclasses, unlike
			// the sealed GameObject above.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index component on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_repeatBool(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			bool ret = self.repeatBool;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index repeatBool on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_repeatTeverseBool(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			bool ret = self.repeatTeverseBool;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index repeatTeverseBool on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_reverseBool(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			bool ret = self.reverseBool;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index reverseBool on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fromPoss(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			string ret = self.fromPoss;
			// The string is pushed as a Lua string value, so later changes on the Lua side do not
			// reach the field.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index fromPoss on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_toPoss(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			string ret = self.toPoss;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index toPoss on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_autoPlay(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			bool ret = self.autoPlay;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index autoPlay on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_duration(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			float ret = self.duration;
			// The float widens to a Lua double with no loss, so a value set as 0.1 reads back as
			// about 0.1000000015.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index duration on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fromPos(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			UnityEngine.Vector3 ret = self.fromPos;
			// Vector3 is a struct, so Lua receives a copy. Changing its x in Lua leaves fromPos
			// unchanged until the whole vector is assigned back through set_fromPos.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index fromPos on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_toPos(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// Same copy rule as fromPos: assign a new vector to toPos to change it.
			UnityEngine.Vector3 ret = self.toPos;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index toPos on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_autoKill(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			bool ret = self.autoKill;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index autoKill on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_doTween(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// In a setter, argument 1 is the object and argument 2 is the assigned value.
			// CheckObject raises an error if the value is not a DOTweenAnimation.
			DG.Tweening.DOTweenAnimation arg0 = (DG.Tweening.DOTweenAnimation)ToLua.CheckObject<DG.Tweening.DOTweenAnimation>(L, 2);
			self.doTween = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index doTween on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_easeType(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// Reads the Ease value through the non-generic CheckObject with the enum type,
			// matching how get_easeType pushes it.
			DG.Tweening.Ease arg0 = (DG.Tweening.Ease)ToLua.CheckObject(L, 2, typeof(DG.Tweening.Ease));
			self.easeType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index easeType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnCompleteHandler(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// CheckDelegate turns the Lua function at argument 2 into a TweenCallback that DOTween
			// can invoke on completion.
			DG.Tweening.TweenCallback arg0 = (DG.Tweening.TweenCallback)ToLua.CheckDelegate<DG.Tweening.TweenCallback>(L, 2);
			self.OnCompleteHandler = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index OnCompleteHandler on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isPlayForward(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// luaL_checkboolean raises a Lua error for a value that is not a boolean.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			self.isPlayForward = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index isPlayForward on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_loopNum(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// The Lua number is truncated toward zero by the cast, so 3.7 stores 3 and -1.5 stores
			// -1.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.loopNum = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index loopNum on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fromAnchor(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// Same boolean check as the other bool setters; a number or string here is rejected
			// with a Lua error.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			self.fromAnchor = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index fromAnchor on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_target(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// Uses the non-generic CheckObject with the GameObject type, so any other userdata at
			// argument 2 is rejected.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			self.target = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index target on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_component(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// Accepts any Component subclass at argument 2 and stores it under the base type.
			UnityEngine.Component arg0 = (UnityEngine.Component)ToLua.CheckObject<UnityEngine.Component>(L, 2);
			self.component = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index component on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_repeatBool(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// Only a real Lua boolean passes; a non-boolean value raises a Lua error.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			self.repeatBool = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index repeatBool on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_repeatTeverseBool(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// Same boolean check: the assigned value must be a Lua boolean.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			self.repeatTeverseBool = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index repeatTeverseBool on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_reverseBool(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// Same boolean check applies to reverseBool.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			self.reverseBool = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index reverseBool on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fromPoss(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// CheckString reads argument 2 as a C# string for the field.
			string arg0 = ToLua.CheckString(L, 2);
			self.fromPoss = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index fromPoss on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_toPoss(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// Same string conversion as fromPoss, stored into toPoss.
			string arg0 = ToLua.CheckString(L, 2);
			self.toPoss = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index toPoss on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_autoPlay(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// A non-boolean value raises a Lua error instead of being coerced.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			self.autoPlay = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index autoPlay on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_duration(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// The double from Lua is narrowed to float, the same conversion the constructor
			// applies to its second argument.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			self.duration = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index duration on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fromPos(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// ToVector3 builds a struct from the Lua vector at argument 2, so fromPos holds its
			// own copy and later edits to the Lua value do not affect it.
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			self.fromPos = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index fromPos on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_toPos(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// Same struct conversion as fromPos; toPos keeps an independent copy.
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			self.toPos = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index toPos on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_autoKill(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandyDOTweenBase self = (SandyDOTweenBase)obj;
			// A non-boolean value raises a Lua error, as in the other bool setters.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			self.autoKill = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index autoKill on a nil value");
		}
	}
}
