/*
 * Exposes the DOTweenAnimation component to Lua through ToLua. Register builds a Lua class whose
 * method and field entries point at the static callbacks below. Each callback follows the Lua
 * C-function contract: it reads its arguments from the Lua stack, with an instance receiver (when
 * there is one) at index 1. It then acts on the component, pushes any result and returns how many
 * values it pushed. Most method callbacks check the argument count and types before calling, while
 * field getters and setters read the receiver unchecked and rely on the cast or member access
 * throwing. Every callback catches exceptions and turns them into Lua errors instead of letting
 * them propagate through the native call.
 */
using System;
using LuaInterface;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using Object = UnityEngine.Object;
using Debugger = LuaInterface.Debugger;

/// <summary>
/// Holds no fields; all data comes from the Lua stack handed to each callback and from the
/// DOTweenAnimation instance found there.
/// </summary>
public class DG_Tweening_DOTweenAnimationWrap
{
	/// <summary>
	/// Registers the wrapper into the given LuaState. The calls must stay between BeginClass and
	/// EndClass, because ToLua collects entries for the class that BeginClass opened. The string
	/// keys are the names Lua scripts use, so renaming one breaks Lua callers even though the C#
	/// side still compiles.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the Lua class for DOTweenAnimation and names ABSAnimationComponent as its base
		// type, so members registered for that base are reachable through this class as well.
		L.BeginClass(typeof(DOTweenAnimation), typeof(ABSAnimationComponent), null);
		// Each RegFunction binds a Lua method name to a static callback. Scripts call these with
		// colon syntax, e.g. anim:DOPlay(), which places anim at stack index 1.
		L.RegFunction("CreateTween", CreateTween);
		L.RegFunction("DOPlay", DOPlay);
		L.RegFunction("DOPlayBackwards", DOPlayBackwards);
		L.RegFunction("DOPlayForward", DOPlayForward);
		L.RegFunction("DOPause", DOPause);
		L.RegFunction("DOTogglePause", DOTogglePause);
		L.RegFunction("DORewind", DORewind);
		L.RegFunction("DORestart", DORestart);
		L.RegFunction("DOComplete", DOComplete);
		L.RegFunction("DOKill", DOKill);
		L.RegFunction("DOPlayById", DOPlayById);
		L.RegFunction("DOPlayAllById", DOPlayAllById);
		L.RegFunction("DOPlayBackwardsById", DOPlayBackwardsById);
		L.RegFunction("DOPlayBackwardsAllById", DOPlayBackwardsAllById);
		L.RegFunction("DOPlayForwardById", DOPlayForwardById);
		L.RegFunction("DOPlayForwardAllById", DOPlayForwardAllById);
		L.RegFunction("DOPlayNext", DOPlayNext);
		L.RegFunction("DORewindAndPlayNext", DORewindAndPlayNext);
		L.RegFunction("DORestartById", DORestartById);
		L.RegFunction("DORestartAllById", DORestartAllById);
		L.RegFunction("GetTweens", GetTweens);
		L.RegFunction("TypeToDOTargetType", TypeToDOTargetType);
		// __eq is the Lua metamethod used when two userdata are compared with ==, so anim == other
		// in Lua ends up in op_Equality rather than comparing raw userdata.
		L.RegFunction("__eq", op_Equality);
		// __tostring is the Lua metamethod behind tostring() and print; it is routed to the shared
		// ToLua helper, not to a callback in this class.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// RegVar binds a Lua field name to a getter and setter pair. Reading anim.delay calls
		// get_delay, and assigning anim.delay = 0.5 calls set_delay with 0.5 at stack index 2.
		L.RegVar("delay", get_delay, set_delay);
		L.RegVar("duration", get_duration, set_duration);
		L.RegVar("easeType", get_easeType, set_easeType);
		L.RegVar("easeCurve", get_easeCurve, set_easeCurve);
		L.RegVar("loopType", get_loopType, set_loopType);
		L.RegVar("loops", get_loops, set_loops);
		L.RegVar("id", get_id, set_id);
		L.RegVar("isRelative", get_isRelative, set_isRelative);
		L.RegVar("fromVect3", get_fromVect3, set_fromVect3);
		L.RegVar("fromFloat", get_fromFloat, set_fromFloat);
		L.RegVar("fromValueString", get_fromValueString, set_fromValueString);
		L.RegVar("fromValueRect", get_fromValueRect, set_fromValueRect);
		L.RegVar("fromValueV2", get_fromValueV2, set_fromValueV2);
		L.RegVar("fromValueColor", get_fromValueColor, set_fromValueColor);
		L.RegVar("useRestart", get_useRestart, set_useRestart);
		L.RegVar("defVect3", get_defVect3, set_defVect3);
		L.RegVar("defQuaternion", get_defQuaternion, set_defQuaternion);
		L.RegVar("defFloat", get_defFloat, set_defFloat);
		L.RegVar("defValueString", get_defValueString, set_defValueString);
		L.RegVar("defValueRect", get_defValueRect, set_defValueRect);
		L.RegVar("defValueV2", get_defValueV2, set_defValueV2);
		L.RegVar("defValueColor", get_defValueColor, set_defValueColor);
		L.RegVar("isIndependentUpdate", get_isIndependentUpdate, set_isIndependentUpdate);
		L.RegVar("autoKill", get_autoKill, set_autoKill);
		L.RegVar("isActive", get_isActive, set_isActive);
		L.RegVar("isValid", get_isValid, set_isValid);
		L.RegVar("target", get_target, set_target);
		L.RegVar("animationType", get_animationType, set_animationType);
		L.RegVar("targetType", get_targetType, set_targetType);
		L.RegVar("forcedTargetType", get_forcedTargetType, set_forcedTargetType);
		L.RegVar("autoPlay", get_autoPlay, set_autoPlay);
		L.RegVar("useTargetAsV3", get_useTargetAsV3, set_useTargetAsV3);
		L.RegVar("endValueFloat", get_endValueFloat, set_endValueFloat);
		L.RegVar("endValueV3", get_endValueV3, set_endValueV3);
		L.RegVar("endValueV2", get_endValueV2, set_endValueV2);
		L.RegVar("endValueColor", get_endValueColor, set_endValueColor);
		L.RegVar("endValueString", get_endValueString, set_endValueString);
		L.RegVar("endValueRect", get_endValueRect, set_endValueRect);
		L.RegVar("endValueTransform", get_endValueTransform, set_endValueTransform);
		L.RegVar("optionalBool0", get_optionalBool0, set_optionalBool0);
		L.RegVar("optionalFloat0", get_optionalFloat0, set_optionalFloat0);
		L.RegVar("optionalInt0", get_optionalInt0, set_optionalInt0);
		L.RegVar("optionalRotationMode", get_optionalRotationMode, set_optionalRotationMode);
		L.RegVar("optionalScrambleMode", get_optionalScrambleMode, set_optionalScrambleMode);
		L.RegVar("optionalString", get_optionalString, set_optionalString);
		L.RegVar("IsUseFrom", get_IsUseFrom, set_IsUseFrom);
		// Closes the class opened by BeginClass; anything registered after this would not belong
		// to DOTweenAnimation.
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback lets the static method be called back from native Lua code on
	/// ahead-of-time compiled platforms, and every callback here carries it. CreateTween forwards
	/// to the component method of the same name and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateTween(IntPtr L)
	{
		// The body sits in a try block because the native Lua runtime cannot handle a managed
		// exception crossing back into it; the catch turns the exception into a Lua error instead.
		try
		{
			// Exactly one argument is allowed, the receiver. anim:CreateTween(1) passes two values
			// and is rejected before the component is touched.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject<DOTweenAnimation> rejects a value of another type at index 1, so the
			// call below is not made on a wrong kind of receiver.
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			obj.CreateTween();
			// Returning 0 tells Lua the call produced no results, so local r = anim:CreateTween()
			// leaves r nil.
			return 0;
		}
		catch (Exception e)
		{
			// toluaL_exception raises the caught exception as a Lua error, and its return value
			// becomes the callback's result.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Forwards to DOPlay with the same contract as CreateTween: check the count, resolve the
	/// receiver, call the component, and return no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DOPlay(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			obj.DOPlay();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same shape as DOPlay with a different forwarded method. A change to the argument contract
	/// has to be repeated in each of these near-identical callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DOPlayBackwards(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			obj.DOPlayBackwards();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Receiver-only forwarder for DOPlayForward. Any extra Lua argument, even an explicit trailing
	/// nil, raises the stack count above one and makes CheckArgsCount fail.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DOPlayForward(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			obj.DOPlayForward();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Receiver-only forwarder for DOPause. Nothing is pushed back, so Lua cannot read a result
	/// from this call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DOPause(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			obj.DOPause();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Forwards to DOTogglePause. Two calls from Lua make two separate component calls, because the
	/// wrapper keeps no record between calls.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DOTogglePause(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			obj.DOTogglePause();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Receiver-only forwarder for DORewind. An exception thrown inside DORewind reaches Lua as a
	/// Lua error through the catch below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DORewind(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			obj.DORewind();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One Lua name covers both C# overloads of DORestart. Because Lua values carry no static C#
	/// types, the overload is chosen by how many values are on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DORestart(IntPtr L)
	{
		try
		{
			// lua_gettop returns the number of values on the stack, which here is the argument
			// count including the receiver.
			int count = LuaDLL.lua_gettop(L);

			// One value means only the receiver, as in anim:DORestart(), which selects the
			// parameterless overload.
			if (count == 1)
			{
				DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
				obj.DORestart();
				return 0;
			}
			else if (count == 2)
			{
				// Two values, as in anim:DORestart(true), select the overload that takes a bool.
				// The second value is read with luaL_checkboolean, so it must be a Lua boolean.
				DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
				System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
				obj.DORestart(arg0);
				return 0;
			}
			// Zero arguments, or three or more, end here and raise a Lua error naming the method;
			// luaL_throw's return value is handed back as the callback's result.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: DG.Tweening.DOTweenAnimation.DORestart");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Receiver-only forwarder for DOComplete. It has a single overload, so CheckArgsCount can fix
	/// the count at one, unlike DORestart.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DOComplete(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			obj.DOComplete();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Receiver-only forwarder for DOKill. The wrapper does nothing to the Lua reference, so the
	/// component object is still indexable from Lua afterwards.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DOKill(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			obj.DOKill();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Id-taking callbacks expect exactly two values, the receiver and a string id, as in
	/// anim:DOPlayById("intro").
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DOPlayById(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			// CheckString validates index 2 and converts it to a managed string before the
			// component is called, so a bad id fails before any playback call.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.DOPlayById(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same two-argument contract as DOPlayById, forwarding to DOPlayAllById with the id string
	/// passed through unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DOPlayAllById(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.DOPlayAllById(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two-argument forwarder for DOPlayBackwardsById; calling it without an id fails
	/// CheckArgsCount rather than passing a null id.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DOPlayBackwardsById(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.DOPlayBackwardsById(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two-argument forwarder for DOPlayBackwardsAllById, with the same count and string checks as
	/// the other id callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DOPlayBackwardsAllById(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.DOPlayBackwardsAllById(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two-argument forwarder for DOPlayForwardById; the receiver is checked before the id, so a
	/// bad receiver is reported first.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DOPlayForwardById(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.DOPlayForwardById(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two-argument forwarder for DOPlayForwardAllById; it returns 0, so Lua gets no indication of
	/// how many tweens matched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DOPlayForwardAllById(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.DOPlayForwardAllById(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Receiver-only forwarder for DOPlayNext. It takes no id, so CheckArgsCount is set to one
	/// rather than two.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DOPlayNext(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			obj.DOPlayNext();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Receiver-only forwarder for DORewindAndPlayNext, with the same single-argument contract as
	/// DOPlayNext.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DORewindAndPlayNext(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			obj.DORewindAndPlayNext();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two-argument forwarder for DORestartById. Unlike DORestart, it has one fixed signature, so
	/// no stack-count dispatch is needed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DORestartById(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.DORestartById(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two-argument forwarder for DORestartAllById, checked the same way as DORestartById.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DORestartAllById(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.DORestartAllById(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the component's tween list to Lua as a single value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTweens(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)ToLua.CheckObject<DOTweenAnimation>(L, 1);
			System.Collections.Generic.List<Tween> o = obj.GetTweens();
			// PushSealed puts the List<Tween> on the stack as one ToLua object, so Lua receives
			// the managed list rather than a Lua table.
			ToLua.PushSealed(L, o);
			// Returns 1 because exactly one value, the list, was pushed.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static conversion with no receiver. Index 1 holds a System.Type rather than a component, and
	/// the TargetType result is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TypeToDOTargetType(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckMonoType requires a managed Type object at index 1; passing a component
			// instance instead fails here.
			System.Type arg0 = ToLua.CheckMonoType(L, 1);
			TargetType o = DOTweenAnimation.TypeToDOTargetType(arg0);
			// The pushed TargetType can be fed straight back into the targetType or
			// forcedTargetType setters, which read the same enum type.
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Backs the __eq metamethod. Both operands are read with ToObject, which does no type check,
	/// and then cast to UnityEngine.Object, so a non-Object operand throws at the cast and becomes
	/// a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's overloaded ==, which compares instances and also treats a
			// destroyed Unity object as equal to null.
			bool o = arg0 == arg1;
			// The comparison result is pushed as a Lua boolean, and the callback returns 1 for
			// that single value.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getter for delay. Unlike the method callbacks, it checks neither the argument count nor the
	/// receiver type. The indexed object arrives at index 1, and the key has already been resolved
	/// to this callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_delay(IntPtr L)
	{
		// o is declared outside the try, so the catch can pass whatever was read at index 1,
		// possibly null, to the error report along with a message naming the field.
		object o = null;

		try
		{
			// ToObject returns the managed object behind index 1 without checking its type.
			o = ToLua.ToObject(L, 1);
			// A receiver of another type fails at this cast. A null receiver passes the cast but
			// fails on the field read below, and both cases land in the catch.
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Single ret = obj.delay;
			// delay is a float widened to a Lua number; 0.25f, for example, arrives in Lua as
			// exactly 0.25.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// The message names the field, so a script reading delay through a nil value sees
			// which field was involved.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index delay on a nil value");
		}
	}

	/// <summary>
	/// Getter for duration, pushed as a Lua number like delay. A float such as 0.1f widens exactly,
	/// so Lua sees about 0.10000000149 rather than 0.1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_duration(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Single ret = obj.duration;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index duration on a nil value");
		}
	}

	/// <summary>
	/// Getter for easeType. Enums go through ToLua.Push rather than lua_pushnumber, and
	/// set_easeType accepts the pushed value back through CheckObject with typeof(Ease).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_easeType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			DG.Tweening.Ease ret = obj.easeType;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index easeType on a nil value");
		}
	}

	/// <summary>
	/// Getter for easeCurve. The AnimationCurve is pushed with PushSealed, the same push GetTweens
	/// uses for its list.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_easeCurve(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.AnimationCurve ret = obj.easeCurve;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index easeCurve on a nil value");
		}
	}

	/// <summary>
	/// Getter for loopType, pushed with the enum overload of ToLua.Push; set_loopType reads it back
	/// with the matching typeof(LoopType) check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loopType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			DG.Tweening.LoopType ret = obj.loopType;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index loopType on a nil value");
		}
	}

	/// <summary>
	/// Getter for loops. The int is pushed with lua_pushinteger, so Lua sees a whole number; -1,
	/// for example, stays -1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loops(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Int32 ret = obj.loops;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index loops on a nil value");
		}
	}

	/// <summary>
	/// Getter for id. lua_pushstring hands the managed string to Lua as a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.String ret = obj.id;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index id on a nil value");
		}
	}

	/// <summary>
	/// Getter for isRelative. Booleans use lua_pushboolean, so Lua gets true or false, not 1 or 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isRelative(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean ret = obj.isRelative;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isRelative on a nil value");
		}
	}

	/// <summary>
	/// Getter for fromVect3. Vector3 has its own ToLua.Push overload, and set_fromVect3 reads the
	/// value back with ToVector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fromVect3(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Vector3 ret = obj.fromVect3;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fromVect3 on a nil value");
		}
	}

	/// <summary>
	/// Getter for fromFloat, widened from float to a Lua number in the same way as delay.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fromFloat(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Single ret = obj.fromFloat;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fromFloat on a nil value");
		}
	}

	/// <summary>
	/// Getter for fromValueString, pushed as a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fromValueString(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.String ret = obj.fromValueString;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fromValueString on a nil value");
		}
	}

	/// <summary>
	/// Getter for fromValueRect. Rect goes through PushValue instead of a Push overload, and its
	/// setter reads it through StackTraits&lt;Rect&gt;.Check, so the two must stay paired if either
	/// changes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fromValueRect(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Rect ret = obj.fromValueRect;
			ToLua.PushValue(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fromValueRect on a nil value");
		}
	}

	/// <summary>
	/// Getter for fromValueV2, using the Vector2 overload of Push; set_fromValueV2 reads it with
	/// ToVector2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fromValueV2(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Vector2 ret = obj.fromValueV2;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fromValueV2 on a nil value");
		}
	}

	/// <summary>
	/// Getter for fromValueColor, using the Color overload of Push; set_fromValueColor reads it
	/// with ToColor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fromValueColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Color ret = obj.fromValueColor;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fromValueColor on a nil value");
		}
	}

	/// <summary>
	/// Getter for useRestart, pushed as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_useRestart(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean ret = obj.useRestart;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index useRestart on a nil value");
		}
	}

	/// <summary>
	/// Getter for defVect3, pushed through the Vector3 overload like fromVect3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_defVect3(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Vector3 ret = obj.defVect3;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index defVect3 on a nil value");
		}
	}

	/// <summary>
	/// Getter for defQuaternion. Quaternion has its own Push overload here and its own ToQuaternion
	/// reader in set_defQuaternion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_defQuaternion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Quaternion ret = obj.defQuaternion;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index defQuaternion on a nil value");
		}
	}

	/// <summary>
	/// Getter for defFloat, widened from float to a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_defFloat(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Single ret = obj.defFloat;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index defFloat on a nil value");
		}
	}

	/// <summary>
	/// Getter for defValueString, pushed as a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_defValueString(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.String ret = obj.defValueString;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index defValueString on a nil value");
		}
	}

	/// <summary>
	/// Getter for defValueRect, using the PushValue path like the other Rect fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_defValueRect(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Rect ret = obj.defValueRect;
			ToLua.PushValue(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index defValueRect on a nil value");
		}
	}

	/// <summary>
	/// Getter for defValueV2, using the Vector2 Push overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_defValueV2(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Vector2 ret = obj.defValueV2;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index defValueV2 on a nil value");
		}
	}

	/// <summary>
	/// Getter for defValueColor, using the Color Push overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_defValueColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Color ret = obj.defValueColor;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index defValueColor on a nil value");
		}
	}

	/// <summary>
	/// Getter for isIndependentUpdate, pushed as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isIndependentUpdate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean ret = obj.isIndependentUpdate;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isIndependentUpdate on a nil value");
		}
	}

	/// <summary>
	/// Getter for autoKill, pushed as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_autoKill(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean ret = obj.autoKill;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index autoKill on a nil value");
		}
	}

	/// <summary>
	/// Getter for isActive; it reads the field directly and pushes it as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isActive(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean ret = obj.isActive;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isActive on a nil value");
		}
	}

	/// <summary>
	/// Getter for isValid; it reads the field directly and pushes it as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isValid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean ret = obj.isValid;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isValid on a nil value");
		}
	}

	/// <summary>
	/// Getter for target, typed as Component. The matching setter accepts any Component through
	/// CheckObject&lt;Component&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_target(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Component ret = obj.target;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index target on a nil value");
		}
	}

	/// <summary>
	/// Getter for animationType, pushed as a DOTweenAnimationType enum value that set_animationType
	/// accepts back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_animationType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			DOTweenAnimationType ret = obj.animationType;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index animationType on a nil value");
		}
	}

	/// <summary>
	/// Getter for targetType. Its value has the same TargetType type that TypeToDOTargetType
	/// returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_targetType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			TargetType ret = obj.targetType;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index targetType on a nil value");
		}
	}

	/// <summary>
	/// Getter for forcedTargetType, pushed with the same TargetType handling as targetType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_forcedTargetType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			TargetType ret = obj.forcedTargetType;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index forcedTargetType on a nil value");
		}
	}

	/// <summary>
	/// Getter for autoPlay, pushed as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_autoPlay(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean ret = obj.autoPlay;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index autoPlay on a nil value");
		}
	}

	/// <summary>
	/// Getter for useTargetAsV3, pushed as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_useTargetAsV3(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean ret = obj.useTargetAsV3;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index useTargetAsV3 on a nil value");
		}
	}

	/// <summary>
	/// Getter for endValueFloat, widened from float to a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_endValueFloat(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Single ret = obj.endValueFloat;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index endValueFloat on a nil value");
		}
	}

	/// <summary>
	/// Getter for endValueV3, using the Vector3 Push overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_endValueV3(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Vector3 ret = obj.endValueV3;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index endValueV3 on a nil value");
		}
	}

	/// <summary>
	/// Getter for endValueV2, using the Vector2 Push overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_endValueV2(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Vector2 ret = obj.endValueV2;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index endValueV2 on a nil value");
		}
	}

	/// <summary>
	/// Getter for endValueColor, using the Color Push overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_endValueColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Color ret = obj.endValueColor;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index endValueColor on a nil value");
		}
	}

	/// <summary>
	/// Getter for endValueString, pushed as a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_endValueString(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.String ret = obj.endValueString;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index endValueString on a nil value");
		}
	}

	/// <summary>
	/// Getter for endValueRect, using PushValue like the other Rect fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_endValueRect(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Rect ret = obj.endValueRect;
			ToLua.PushValue(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index endValueRect on a nil value");
		}
	}

	/// <summary>
	/// Getter for endValueTransform. The Transform is pushed with ToLua.Push, and
	/// set_endValueTransform requires a Transform back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_endValueTransform(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Transform ret = obj.endValueTransform;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index endValueTransform on a nil value");
		}
	}

	/// <summary>
	/// Getter for optionalBool0, pushed as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_optionalBool0(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean ret = obj.optionalBool0;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index optionalBool0 on a nil value");
		}
	}

	/// <summary>
	/// Getter for optionalFloat0, widened from float to a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_optionalFloat0(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Single ret = obj.optionalFloat0;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index optionalFloat0 on a nil value");
		}
	}

	/// <summary>
	/// Getter for optionalInt0, pushed with lua_pushinteger as a whole number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_optionalInt0(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Int32 ret = obj.optionalInt0;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index optionalInt0 on a nil value");
		}
	}

	/// <summary>
	/// Getter for optionalRotationMode, pushed as a RotateMode enum value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_optionalRotationMode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			DG.Tweening.RotateMode ret = obj.optionalRotationMode;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index optionalRotationMode on a nil value");
		}
	}

	/// <summary>
	/// Getter for optionalScrambleMode, pushed as a ScrambleMode enum value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_optionalScrambleMode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			DG.Tweening.ScrambleMode ret = obj.optionalScrambleMode;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index optionalScrambleMode on a nil value");
		}
	}

	/// <summary>
	/// Getter for optionalString, pushed as a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_optionalString(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.String ret = obj.optionalString;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index optionalString on a nil value");
		}
	}

	/// <summary>
	/// Getter for IsUseFrom, pushed as a Lua boolean; the Lua key keeps the capitalised IsUseFrom
	/// spelling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsUseFrom(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean ret = obj.IsUseFrom;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsUseFrom on a nil value");
		}
	}

	/// <summary>
	/// Setter for delay. Lua calls it with the receiver at index 1 and the assigned value at index
	/// 2, as in anim.delay = 0.5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_delay(IntPtr L)
	{
		object o = null;

		try
		{
			// The receiver is cast before the value is read, so a wrong receiver is reported
			// before a wrong value type.
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			// luaL_checknumber raises a Lua error unless index 2 is a number, and the double is
			// narrowed to float. For example, 0.1 is stored as the nearest float, which get_delay
			// then reports as about 0.10000000149.
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.delay = arg0;
			// Setters push nothing, so they return 0.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index delay on a nil value");
		}
	}

	/// <summary>
	/// Setter for duration, checked and narrowed to float exactly as delay is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_duration(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.duration = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index duration on a nil value");
		}
	}

	/// <summary>
	/// Setter for easeType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_easeType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			// CheckObject with typeof(Ease) requires an Ease value at index 2, such as the one
			// get_easeType pushes, and the cast then unboxes it to the enum.
			DG.Tweening.Ease arg0 = (DG.Tweening.Ease)ToLua.CheckObject(L, 2, typeof(DG.Tweening.Ease));
			obj.easeType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index easeType on a nil value");
		}
	}

	/// <summary>
	/// Setter for easeCurve.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_easeCurve(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			// CheckObject with typeof(AnimationCurve) validates index 2 before the field is
			// replaced.
			UnityEngine.AnimationCurve arg0 = (UnityEngine.AnimationCurve)ToLua.CheckObject(L, 2, typeof(UnityEngine.AnimationCurve));
			obj.easeCurve = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index easeCurve on a nil value");
		}
	}

	/// <summary>
	/// Setter for loopType, validated against typeof(LoopType) and unboxed like easeType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_loopType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			DG.Tweening.LoopType arg0 = (DG.Tweening.LoopType)ToLua.CheckObject(L, 2, typeof(DG.Tweening.LoopType));
			obj.loopType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index loopType on a nil value");
		}
	}

	/// <summary>
	/// Setter for loops.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_loops(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			// The Lua number is read as a double and truncated toward zero by the int cast, so 3.9
			// becomes 3 and -1.5 becomes -1.
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.loops = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index loops on a nil value");
		}
	}

	/// <summary>
	/// Setter for id.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			// CheckString requires a string at index 2, so the new id is validated before the
			// field is overwritten.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.id = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index id on a nil value");
		}
	}

	/// <summary>
	/// Setter for isRelative.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isRelative(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			// luaL_checkboolean requires a Lua boolean at index 2, so assigning 1 or a string is
			// rejected rather than treated as true.
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.isRelative = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isRelative on a nil value");
		}
	}

	/// <summary>
	/// Setter for fromVect3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fromVect3(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			// ToVector3 reads the Vector3 at index 2, the counterpart of the Push used in
			// get_fromVect3.
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			obj.fromVect3 = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fromVect3 on a nil value");
		}
	}

	/// <summary>
	/// Setter for fromFloat, narrowing the Lua number to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fromFloat(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.fromFloat = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fromFloat on a nil value");
		}
	}

	/// <summary>
	/// Setter for fromValueString, validated with CheckString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fromValueString(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.fromValueString = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fromValueString on a nil value");
		}
	}

	/// <summary>
	/// Setter for fromValueRect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fromValueRect(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			// StackTraits<Rect>.Check reads the Rect at index 2, pairing with the PushValue used
			// by the getter.
			UnityEngine.Rect arg0 = StackTraits<UnityEngine.Rect>.Check(L, 2);
			obj.fromValueRect = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fromValueRect on a nil value");
		}
	}

	/// <summary>
	/// Setter for fromValueV2, read with ToVector2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fromValueV2(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Vector2 arg0 = ToLua.ToVector2(L, 2);
			obj.fromValueV2 = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fromValueV2 on a nil value");
		}
	}

	/// <summary>
	/// Setter for fromValueColor, read with ToColor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fromValueColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
			obj.fromValueColor = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fromValueColor on a nil value");
		}
	}

	/// <summary>
	/// Setter for useRestart, requiring a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_useRestart(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.useRestart = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index useRestart on a nil value");
		}
	}

	/// <summary>
	/// Setter for defVect3, read with ToVector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_defVect3(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			obj.defVect3 = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index defVect3 on a nil value");
		}
	}

	/// <summary>
	/// Setter for defQuaternion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_defQuaternion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			// ToQuaternion reads index 2, matching the Quaternion Push in get_defQuaternion.
			UnityEngine.Quaternion arg0 = ToLua.ToQuaternion(L, 2);
			obj.defQuaternion = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index defQuaternion on a nil value");
		}
	}

	/// <summary>
	/// Setter for defFloat, narrowing the Lua number to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_defFloat(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.defFloat = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index defFloat on a nil value");
		}
	}

	/// <summary>
	/// Setter for defValueString, validated with CheckString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_defValueString(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.defValueString = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index defValueString on a nil value");
		}
	}

	/// <summary>
	/// Setter for defValueRect, read through StackTraits&lt;Rect&gt;.Check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_defValueRect(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Rect arg0 = StackTraits<UnityEngine.Rect>.Check(L, 2);
			obj.defValueRect = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index defValueRect on a nil value");
		}
	}

	/// <summary>
	/// Setter for defValueV2, read with ToVector2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_defValueV2(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Vector2 arg0 = ToLua.ToVector2(L, 2);
			obj.defValueV2 = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index defValueV2 on a nil value");
		}
	}

	/// <summary>
	/// Setter for defValueColor, read with ToColor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_defValueColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
			obj.defValueColor = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index defValueColor on a nil value");
		}
	}

	/// <summary>
	/// Setter for isIndependentUpdate, requiring a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isIndependentUpdate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.isIndependentUpdate = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isIndependentUpdate on a nil value");
		}
	}

	/// <summary>
	/// Setter for autoKill, requiring a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_autoKill(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.autoKill = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index autoKill on a nil value");
		}
	}

	/// <summary>
	/// Setter for isActive; it writes the checked boolean straight into the field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isActive(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.isActive = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isActive on a nil value");
		}
	}

	/// <summary>
	/// Setter for isValid; it writes the checked boolean straight into the field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isValid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.isValid = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isValid on a nil value");
		}
	}

	/// <summary>
	/// Setter for target.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_target(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			// CheckObject<Component> accepts any Component at index 2, e.g. a Transform or another
			// script, and rejects values of other types.
			UnityEngine.Component arg0 = (UnityEngine.Component)ToLua.CheckObject<UnityEngine.Component>(L, 2);
			obj.target = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index target on a nil value");
		}
	}

	/// <summary>
	/// Setter for animationType, validated against typeof(DOTweenAnimationType) and unboxed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_animationType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			DOTweenAnimationType arg0 = (DOTweenAnimationType)ToLua.CheckObject(L, 2, typeof(DOTweenAnimationType));
			obj.animationType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index animationType on a nil value");
		}
	}

	/// <summary>
	/// Setter for targetType. The value accepted here has the type returned by TypeToDOTargetType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_targetType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			TargetType arg0 = (TargetType)ToLua.CheckObject(L, 2, typeof(TargetType));
			obj.targetType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index targetType on a nil value");
		}
	}

	/// <summary>
	/// Setter for forcedTargetType, checked against typeof(TargetType) like targetType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_forcedTargetType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			TargetType arg0 = (TargetType)ToLua.CheckObject(L, 2, typeof(TargetType));
			obj.forcedTargetType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index forcedTargetType on a nil value");
		}
	}

	/// <summary>
	/// Setter for autoPlay, requiring a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_autoPlay(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.autoPlay = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index autoPlay on a nil value");
		}
	}

	/// <summary>
	/// Setter for useTargetAsV3, requiring a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_useTargetAsV3(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.useTargetAsV3 = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index useTargetAsV3 on a nil value");
		}
	}

	/// <summary>
	/// Setter for endValueFloat, narrowing the Lua number to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_endValueFloat(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.endValueFloat = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index endValueFloat on a nil value");
		}
	}

	/// <summary>
	/// Setter for endValueV3, read with ToVector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_endValueV3(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			obj.endValueV3 = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index endValueV3 on a nil value");
		}
	}

	/// <summary>
	/// Setter for endValueV2, read with ToVector2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_endValueV2(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Vector2 arg0 = ToLua.ToVector2(L, 2);
			obj.endValueV2 = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index endValueV2 on a nil value");
		}
	}

	/// <summary>
	/// Setter for endValueColor, read with ToColor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_endValueColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
			obj.endValueColor = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index endValueColor on a nil value");
		}
	}

	/// <summary>
	/// Setter for endValueString, validated with CheckString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_endValueString(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.endValueString = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index endValueString on a nil value");
		}
	}

	/// <summary>
	/// Setter for endValueRect, read through StackTraits&lt;Rect&gt;.Check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_endValueRect(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			UnityEngine.Rect arg0 = StackTraits<UnityEngine.Rect>.Check(L, 2);
			obj.endValueRect = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index endValueRect on a nil value");
		}
	}

	/// <summary>
	/// Setter for endValueTransform.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_endValueTransform(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			// CheckObject<Transform> is narrower than the Component check in set_target: only a
			// Transform is accepted at index 2.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 2);
			obj.endValueTransform = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index endValueTransform on a nil value");
		}
	}

	/// <summary>
	/// Setter for optionalBool0, requiring a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_optionalBool0(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.optionalBool0 = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index optionalBool0 on a nil value");
		}
	}

	/// <summary>
	/// Setter for optionalFloat0, narrowing the Lua number to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_optionalFloat0(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.optionalFloat0 = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index optionalFloat0 on a nil value");
		}
	}

	/// <summary>
	/// Setter for optionalInt0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_optionalInt0(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			// As in set_loops, the double is truncated toward zero, so 2.7 is stored as 2.
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.optionalInt0 = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index optionalInt0 on a nil value");
		}
	}

	/// <summary>
	/// Setter for optionalRotationMode, validated against typeof(RotateMode) and unboxed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_optionalRotationMode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			DG.Tweening.RotateMode arg0 = (DG.Tweening.RotateMode)ToLua.CheckObject(L, 2, typeof(DG.Tweening.RotateMode));
			obj.optionalRotationMode = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index optionalRotationMode on a nil value");
		}
	}

	/// <summary>
	/// Setter for optionalScrambleMode, validated against typeof(ScrambleMode) and unboxed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_optionalScrambleMode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			DG.Tweening.ScrambleMode arg0 = (DG.Tweening.ScrambleMode)ToLua.CheckObject(L, 2, typeof(DG.Tweening.ScrambleMode));
			obj.optionalScrambleMode = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index optionalScrambleMode on a nil value");
		}
	}

	/// <summary>
	/// Setter for optionalString, validated with CheckString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_optionalString(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.optionalString = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index optionalString on a nil value");
		}
	}

	/// <summary>
	/// Setter for IsUseFrom. It requires a Lua boolean and, like every setter, reports failures
	/// with a message naming the field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsUseFrom(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DOTweenAnimation obj = (DOTweenAnimation)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsUseFrom = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsUseFrom on a nil value");
		}
	}
}
