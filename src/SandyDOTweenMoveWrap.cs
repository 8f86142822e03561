/*
 * Exposes SandyDOTweenMove to Lua through ToLua, with the same pattern as the other tween
 * wrappers. Register builds the class table under SandyDOTweenBase. The setUnscaledTime, play and
 * GetTween bindings forward to the C# instance. Five field accessors read and write fromAnchor,
 * offsetX, offsetY, cacheCompPos and worldSpace. Each callback takes its inputs from the Lua stack
 * and returns how many values it pushed. Failures are caught and passed to LuaDLL.toluaL_exception
 * along with a message naming the member.
 */
using System;
using LuaInterface;

public class SandyDOTweenMoveWrap
{
	/// <summary>
	/// Must run on the LuaState before scripts create or use SandyDOTweenMove objects; the
	/// registrations depend on the BeginClass/EndClass bracket.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SandyDOTweenMove), typeof(SandyDOTweenBase));
		L.RegFunction("setUnscaledTime", new LuaCSFunction(SandyDOTweenMoveWrap.setUnscaledTime));
		// The only methods this class binds to Lua are setUnscaledTime, play, GetTween, New and
		// __tostring; fields are bound separately with RegVar.
		L.RegFunction("play", new LuaCSFunction(SandyDOTweenMoveWrap.play));
		L.RegFunction("GetTween", new LuaCSFunction(SandyDOTweenMoveWrap.GetTween));
		L.RegFunction("New", new LuaCSFunction(SandyDOTweenMoveWrap._CreateSandyDOTweenMove));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("fromAnchor", new LuaCSFunction(SandyDOTweenMoveWrap.get_fromAnchor), new LuaCSFunction(SandyDOTweenMoveWrap.set_fromAnchor));
		L.RegVar("offsetX", new LuaCSFunction(SandyDOTweenMoveWrap.get_offsetX), new LuaCSFunction(SandyDOTweenMoveWrap.set_offsetX));
		L.RegVar("offsetY", new LuaCSFunction(SandyDOTweenMoveWrap.get_offsetY), new LuaCSFunction(SandyDOTweenMoveWrap.set_offsetY));
		L.RegVar("cacheCompPos", new LuaCSFunction(SandyDOTweenMoveWrap.get_cacheCompPos), new LuaCSFunction(SandyDOTweenMoveWrap.set_cacheCompPos));
		L.RegVar("worldSpace", new LuaCSFunction(SandyDOTweenMoveWrap.get_worldSpace), new LuaCSFunction(SandyDOTweenMoveWrap.set_worldSpace));
		L.EndClass();
	}

	/// <summary>
	/// Handles SandyDOTweenMove.New(gameObject, speed) from Lua and leaves the new object as the
	/// single return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateSandyDOTweenMove(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// lua_gettop counts every argument on the stack, so a call with one or three arguments
			// is rejected rather than partly used.
			if (num == 2)
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
				// The speed is read as a Lua number and narrowed from double to float.
				float animSpeed = (float)LuaDLL.luaL_checknumber(L, 2);
				SandyDOTweenMove obj = new SandyDOTweenMove(gameObject, animSpeed);
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				// luaL_throw raises a Lua error with this text, and its return value becomes the
				// callback's result.
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SandyDOTweenMove.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setUnscaledTime(IntPtr L)
	{
		int result;
		try
		{
			// obj:setUnscaledTime() supplies the instance as the one and only argument, which
			// CheckArgsCount enforces.
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenMove sandyDOTweenMove = (SandyDOTweenMove)ToLua.CheckObject<SandyDOTweenMove>(L, 1);
			sandyDOTweenMove.setUnscaledTime();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int play(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenMove sandyDOTweenMove = (SandyDOTweenMove)ToLua.CheckObject<SandyDOTweenMove>(L, 1);
			sandyDOTweenMove.play();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Hands the underlying DOTween Tween back to Lua as a userdata object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTween(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SandyDOTweenMove sandyDOTweenMove = (SandyDOTweenMove)ToLua.CheckObject<SandyDOTweenMove>(L, 1);
			DG.Tweening.Tween o = sandyDOTweenMove.GetTween();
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
	/// Boolean getter; the receiver is cast without a type check, so a nil or foreign value in slot
	/// 1 causes an exception that is routed to the catch block.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fromAnchor(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenMove sandyDOTweenMove = (SandyDOTweenMove)o;
			bool fromAnchor = sandyDOTweenMove.fromAnchor;
			// Pushed as a Lua boolean, so scripts see true or false.
			LuaDLL.lua_pushboolean(L, fromAnchor);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index fromAnchor on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_offsetX(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenMove sandyDOTweenMove = (SandyDOTweenMove)o;
			int offsetX = sandyDOTweenMove.offsetX;
			// offsetX and offsetY are ints on the C# side and come back to Lua as integers.
			LuaDLL.lua_pushinteger(L, offsetX);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index offsetX on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_offsetY(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenMove sandyDOTweenMove = (SandyDOTweenMove)o;
			int offsetY = sandyDOTweenMove.offsetY;
			LuaDLL.lua_pushinteger(L, offsetY);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index offsetY on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cacheCompPos(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenMove sandyDOTweenMove = (SandyDOTweenMove)o;
			UnityEngine.Vector3 cacheCompPos = sandyDOTweenMove.cacheCompPos;
			// cacheCompPos is a Vector3 and reaches Lua through ToLua.Push.
			ToLua.Push(L, cacheCompPos);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index cacheCompPos on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_worldSpace(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenMove sandyDOTweenMove = (SandyDOTweenMove)o;
			bool worldSpace = sandyDOTweenMove.worldSpace;
			LuaDLL.lua_pushboolean(L, worldSpace);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index worldSpace on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for fromAnchor: slot 1 is the instance and slot 2 the value from obj.fromAnchor = v.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fromAnchor(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenMove sandyDOTweenMove = (SandyDOTweenMove)o;
			// luaL_checkboolean reads slot 2 as a boolean for the field.
			bool fromAnchor = LuaDLL.luaL_checkboolean(L, 2);
			sandyDOTweenMove.fromAnchor = fromAnchor;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index fromAnchor on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_offsetX(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenMove sandyDOTweenMove = (SandyDOTweenMove)o;
			// The double from Lua is truncated by the int cast, so obj.offsetX = 10.8 stores 10
			// and -0.5 stores 0.
			int offsetX = (int)LuaDLL.luaL_checknumber(L, 2);
			sandyDOTweenMove.offsetX = offsetX;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index offsetX on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_offsetY(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenMove sandyDOTweenMove = (SandyDOTweenMove)o;
			int offsetY = (int)LuaDLL.luaL_checknumber(L, 2);
			sandyDOTweenMove.offsetY = offsetY;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index offsetY on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for cacheCompPos; the value in slot 2 is converted with ToVector3 before being stored
	/// on the instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cacheCompPos(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenMove sandyDOTweenMove = (SandyDOTweenMove)o;
			UnityEngine.Vector3 cacheCompPos = ToLua.ToVector3(L, 2);
			sandyDOTweenMove.cacheCompPos = cacheCompPos;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index cacheCompPos on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for worldSpace; it follows the same pattern as set_fromAnchor, including the
	/// unchecked receiver cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_worldSpace(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			SandyDOTweenMove sandyDOTweenMove = (SandyDOTweenMove)o;
			bool worldSpace = LuaDLL.luaL_checkboolean(L, 2);
			sandyDOTweenMove.worldSpace = worldSpace;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index worldSpace on a nil value");
		}
		return result;
	}
}
