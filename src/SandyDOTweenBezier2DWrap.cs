/*
 * Exposes SandyDOTweenBezier2D to Lua scripts through the ToLua binding layer. Register declares
 * the class under SandyDOTweenBase and maps Lua names to the static callbacks below. Each callback
 * reads its arguments from the Lua stack at L, calls into the C# object, pushes any result and
 * returns how many values it pushed. Methods check their receiver's type with CheckObject, while
 * property accessors only cast whatever sits at stack slot 1. Any exception in either kind is
 * caught and handed to LuaDLL.toluaL_exception.
 */
using System;
using DG.Tweening;
using LuaInterface;

public class SandyDOTweenBezier2DWrap
{
	/// <summary>
	/// Builds the Lua-side class table once per LuaState; it must run before any script calls New
	/// or touches an instance.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Passing SandyDOTweenBase as the base type links this class to the base class's Lua
		// bindings; every RegFunction and RegVar call must sit between this call and EndClass.
		L.BeginClass(typeof(SandyDOTweenBezier2D), typeof(SandyDOTweenBase));
		L.RegFunction("setUnscaledTime", new LuaCSFunction(SandyDOTweenBezier2DWrap.setUnscaledTime));
		L.RegFunction("Dispose", new LuaCSFunction(SandyDOTweenBezier2DWrap.Dispose));
		L.RegFunction("play", new LuaCSFunction(SandyDOTweenBezier2DWrap.play));
		L.RegFunction("GetTween", new LuaCSFunction(SandyDOTweenBezier2DWrap.GetTween));
		// Lua code constructs instances as SandyDOTweenBezier2D.New(gameObject, speed), which
		// routes to the private constructor callback rather than a method named New.
		L.RegFunction("New", new LuaCSFunction(SandyDOTweenBezier2DWrap._CreateSandyDOTweenBezier2D));
		// __tostring is the Lua metamethod for tostring(obj); ToLua.op_ToString supplies it for
		// this class.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter so Lua field reads and writes such as obj.p0 or
		// obj.p0 = v go through the callbacks below.
		L.RegVar("p0", new LuaCSFunction(SandyDOTweenBezier2DWrap.get_p0), new LuaCSFunction(SandyDOTweenBezier2DWrap.set_p0));
		L.RegVar("p1", new LuaCSFunction(SandyDOTweenBezier2DWrap.get_p1), new LuaCSFunction(SandyDOTweenBezier2DWrap.set_p1));
		L.RegVar("p2", new LuaCSFunction(SandyDOTweenBezier2DWrap.get_p2), new LuaCSFunction(SandyDOTweenBezier2DWrap.set_p2));
		L.RegVar("p3", new LuaCSFunction(SandyDOTweenBezier2DWrap.get_p3), new LuaCSFunction(SandyDOTweenBezier2DWrap.set_p3));
		L.RegVar("pointNum", new LuaCSFunction(SandyDOTweenBezier2DWrap.get_pointNum), new LuaCSFunction(SandyDOTweenBezier2DWrap.set_pointNum));
		L.RegVar("doTweenPath", new LuaCSFunction(SandyDOTweenBezier2DWrap.get_doTweenPath), new LuaCSFunction(SandyDOTweenBezier2DWrap.set_doTweenPath));
		// Closes the class table opened by BeginClass; registrations after this point would not
		// belong to SandyDOTweenBezier2D.
		L.EndClass();
	}

	/// <summary>
	/// Constructor bridge for Lua's New: takes a GameObject and a number, builds the C# object and
	/// pushes it back as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateSandyDOTweenBezier2D(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// Only an exact argument count of two is accepted; New() or New(go) with no speed goes
			// to the else branch and raises the ctor error instead of using a default.
			if (num == 2)
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
				// Lua numbers arrive as doubles and are narrowed to float here, so a speed of 1.5
				// stays 1.5 but very precise values lose digits.
				float animSpeed = (float)LuaDLL.luaL_checknumber(L, 2);
				SandyDOTweenBezier2D obj = new SandyDOTweenBezier2D(gameObject, animSpeed);
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SandyDOTweenBezier2D.New");
			}
		}
		catch (Exception e)
		{
			// A bad GameObject argument or an exception thrown by the constructor ends up here,
			// with no receiver object to report.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Called from Lua with colon syntax, obj:setUnscaledTime(), so the single required argument is
	/// the instance itself.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setUnscaledTime(IntPtr L)
	{
		int result;
		try
		{
			// Extra arguments are not ignored; CheckArgsCount rejects anything other than exactly
			// the receiver.
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenBezier2D sandyDOTweenBezier2D = (SandyDOTweenBezier2D)ToLua.CheckObject<SandyDOTweenBezier2D>(L, 1);
			sandyDOTweenBezier2D.setUnscaledTime();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Lua-facing Dispose; it forwards to the C# object's Dispose and pushes nothing, so the Lua
	/// call returns no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenBezier2D sandyDOTweenBezier2D = (SandyDOTweenBezier2D)ToLua.CheckObject<SandyDOTweenBezier2D>(L, 1);
			sandyDOTweenBezier2D.Dispose();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards obj:play() to the C# object; the receiver is type-checked the same way as in
	/// setUnscaledTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int play(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenBezier2D sandyDOTweenBezier2D = (SandyDOTweenBezier2D)ToLua.CheckObject<SandyDOTweenBezier2D>(L, 1);
			sandyDOTweenBezier2D.play();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Returns the DOTween Tween from the C# object to Lua as a userdata object, so scripts can use
	/// the Tween bindings on it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTween(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenBezier2D sandyDOTweenBezier2D = (SandyDOTweenBezier2D)ToLua.CheckObject<SandyDOTweenBezier2D>(L, 1);
			Tween o = sandyDOTweenBezier2D.GetTween();
			ToLua.PushObject(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Field getter for p0; the receiver is read with ToObject and a plain cast, so a nil receiver
	/// makes the member access throw and a value of another type makes the cast throw.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_p0(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenBezier2D sandyDOTweenBezier2D = (SandyDOTweenBezier2D)o;
			UnityEngine.Vector3 p = sandyDOTweenBezier2D.p0;
			// Vector3 goes through ToLua.Push rather than PushObject, so Lua gets ToLua's vector
			// value for a Vector3 instead of a userdata.
			ToLua.Push(L, p);
			result = 1;
		}
		catch (Exception e)
		{
			// Passing o lets toluaL_exception use the receiver in its report; the fixed message
			// names the field being read.
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index p0 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_p1(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenBezier2D sandyDOTweenBezier2D = (SandyDOTweenBezier2D)o;
			UnityEngine.Vector3 p = sandyDOTweenBezier2D.p1;
			ToLua.Push(L, p);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index p1 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_p2(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenBezier2D sandyDOTweenBezier2D = (SandyDOTweenBezier2D)o;
			UnityEngine.Vector3 p = sandyDOTweenBezier2D.p2;
			ToLua.Push(L, p);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index p2 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_p3(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenBezier2D sandyDOTweenBezier2D = (SandyDOTweenBezier2D)o;
			UnityEngine.Vector3 p = sandyDOTweenBezier2D.p3;
			ToLua.Push(L, p);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index p3 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_pointNum(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenBezier2D sandyDOTweenBezier2D = (SandyDOTweenBezier2D)o;
			int i = sandyDOTweenBezier2D.pointNum;
			// pointNum is an int and is pushed as a Lua integer.
			LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index pointNum on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_doTweenPath(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenBezier2D sandyDOTweenBezier2D = (SandyDOTweenBezier2D)o;
			SandyDOTweenPath doTweenPath = sandyDOTweenBezier2D.doTweenPath;
			// doTweenPath is a reference type and is pushed as a userdata object.
			ToLua.PushObject(L, doTweenPath);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index doTweenPath on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Field setter for p0: slot 1 is the instance and slot 2 the new value, matching Lua's obj.p0
	/// = v.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_p0(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenBezier2D sandyDOTweenBezier2D = (SandyDOTweenBezier2D)o;
			// ToVector3 converts whatever Lua value is in slot 2 into a Vector3 before the field
			// is assigned.
			UnityEngine.Vector3 p = ToLua.ToVector3(L, 2);
			sandyDOTweenBezier2D.p0 = p;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index p0 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_p1(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenBezier2D sandyDOTweenBezier2D = (SandyDOTweenBezier2D)o;
			UnityEngine.Vector3 p = ToLua.ToVector3(L, 2);
			sandyDOTweenBezier2D.p1 = p;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index p1 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_p2(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenBezier2D sandyDOTweenBezier2D = (SandyDOTweenBezier2D)o;
			UnityEngine.Vector3 p = ToLua.ToVector3(L, 2);
			sandyDOTweenBezier2D.p2 = p;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index p2 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_p3(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenBezier2D sandyDOTweenBezier2D = (SandyDOTweenBezier2D)o;
			UnityEngine.Vector3 p = ToLua.ToVector3(L, 2);
			sandyDOTweenBezier2D.p3 = p;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index p3 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_pointNum(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenBezier2D sandyDOTweenBezier2D = (SandyDOTweenBezier2D)o;
			// The Lua number is truncated toward zero by the int cast: 3.9 becomes 3 and -2.5
			// becomes -2.
			int pointNum = (int)LuaDLL.luaL_checknumber(L, 2);
			sandyDOTweenBezier2D.pointNum = pointNum;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index pointNum on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_doTweenPath(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenBezier2D sandyDOTweenBezier2D = (SandyDOTweenBezier2D)o;
			// Unlike the receiver, the new value is type-checked, so assigning something that is
			// not a SandyDOTweenPath fails before the field changes.
			SandyDOTweenPath doTweenPath = (SandyDOTweenPath)ToLua.CheckObject<SandyDOTweenPath>(L, 2);
			sandyDOTweenBezier2D.doTweenPath = doTweenPath;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index doTweenPath on a nil value");
		}
		return result;
	}
}
