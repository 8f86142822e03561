/// <summary>
/// Exposes SandyDOTweenText to Lua through tolua by registering a Lua class whose base is
/// SandyDOTweenBase, with a constructor, three instance methods and six read/write properties.
/// Register must run against a LuaState before Lua code can use the class; it binds each Lua name
/// to one of the static callbacks below. Each callback reads its arguments from the Lua stack,
/// calls the matching SandyDOTweenText member and returns how many values it pushed back. All .NET
/// exceptions are caught inside each callback and handed to toluaL_exception instead of escaping
/// into native Lua code. The class keeps no state, so callbacks share nothing beyond the Lua stack
/// they are given.
/// </summary>
public class SandyDOTweenTextWrap
{
	/// <summary>
	/// Has no state to set up, since every callback and Register are static.
	/// </summary>
	public SandyDOTweenTextWrap()
	{
	}
	public static void Register(LuaInterface.LuaState L)
	{
		// Passing SandyDOTweenBase as the base lets Lua look up members registered for the base
		// class on this type too; every RegFunction and RegVar call must come between BeginClass
		// and EndClass to attach to this class.
		L.BeginClass(typeof(SandyDOTweenText), typeof(SandyDOTweenBase), null);
		L.RegFunction("setUnscaledTime", (LuaInterface.LuaCSFunction)setUnscaledTime);
		L.RegFunction("play", (LuaInterface.LuaCSFunction)play);
		L.RegFunction("GetTween", (LuaInterface.LuaCSFunction)GetTween);
		// Lua code builds instances through New, which maps to _CreateSandyDOTweenText, not to the
		// wrapper's own constructor.
		L.RegFunction("New", (LuaInterface.LuaCSFunction)_CreateSandyDOTweenText);
		L.RegFunction("__tostring", (LuaInterface.LuaCSFunction)LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter callback, so Lua reads and assignments of the
		// field name are routed to them.
		L.RegVar("offsetX", (LuaInterface.LuaCSFunction)get_offsetX, (LuaInterface.LuaCSFunction)set_offsetX);
		L.RegVar("offsetY", (LuaInterface.LuaCSFunction)get_offsetY, (LuaInterface.LuaCSFunction)set_offsetY);
		L.RegVar("cacheCompPos", (LuaInterface.LuaCSFunction)get_cacheCompPos, (LuaInterface.LuaCSFunction)set_cacheCompPos);
		L.RegVar("worldSpace", (LuaInterface.LuaCSFunction)get_worldSpace, (LuaInterface.LuaCSFunction)set_worldSpace);
		L.RegVar("textStr", (LuaInterface.LuaCSFunction)get_textStr, (LuaInterface.LuaCSFunction)set_textStr);
		L.RegVar("richText", (LuaInterface.LuaCSFunction)get_richText, (LuaInterface.LuaCSFunction)set_richText);
		L.EndClass();
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSandyDOTweenText(System.IntPtr L)
	{
		int number;
		try
		{
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			// Only the (GameObject, number) form is accepted; any other argument count, for
			// example a call with just the GameObject, goes to the throw branch.
			if (num == 2)
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
				// The Lua number arrives as a double and is narrowed to float before being handed
				// to the SandyDOTweenText constructor.
				float c = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				SandyDOTweenText sandyDOTweenText = new SandyDOTweenText(gameObject, c);
				LuaInterface.ToLua.PushObject(L, sandyDOTweenText);
				// Returning 1 tells Lua that one value, the new wrapped object, is on the stack as
				// the result.
				number = 1;
			}
			else
			{
				// The value luaL_throw returns is used as the callback's result count.
				number = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SandyDOTweenText.New");
			}
		}
		catch (System.Exception e)
		{
			// Exceptions from argument checks or the constructor become Lua errors here, with no
			// object given for context.
			number = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return number;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int setUnscaledTime(System.IntPtr L)
	{
		int number;
		try
		{
			// The one required argument is the instance itself, as when called with colon syntax
			// such as obj:setUnscaledTime().
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyDOTweenText sandyDOTweenText = (SandyDOTweenText)LuaInterface.ToLua.CheckObject<SandyDOTweenText>(L, 1);
			sandyDOTweenText.setUnscaledTime();
			// Nothing is pushed, so the Lua call gives back no values.
			number = 0;
		}
		catch (System.Exception e)
		{
			number = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return number;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int play(System.IntPtr L)
	{
		int number;
		try
		{
			// Same one-argument rule as setUnscaledTime: only the instance, and play pushes no
			// results.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyDOTweenText sandyDOTweenText = (SandyDOTweenText)LuaInterface.ToLua.CheckObject<SandyDOTweenText>(L, 1);
			sandyDOTweenText.play();
			number = 0;
		}
		catch (System.Exception e)
		{
			number = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return number;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetTween(System.IntPtr L)
	{
		int number;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SandyDOTweenText sandyDOTweenText = (SandyDOTweenText)LuaInterface.ToLua.CheckObject<SandyDOTweenText>(L, 1);
			DG.Tweening.Tween tween = sandyDOTweenText.GetTween();
			// The tween is pushed as a wrapped object, so Lua can call members registered for
			// DG.Tweening.Tween on it.
			LuaInterface.ToLua.PushObject(L, tween);
			number = 1;
		}
		catch (System.Exception e)
		{
			number = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return number;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_offsetX(System.IntPtr L)
	{
		// Declared outside the try so the catch block can pass whatever was read, including null,
		// to toluaL_exception.
		object obj = null;
		int number;
		try
		{
			// ToObject does no type check; a nil or wrong-typed first argument only fails at the
			// cast or member access below, which lands in the catch.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenText sandyDOTweenText = (SandyDOTweenText)obj;
			int d = sandyDOTweenText.offsetX;
			LuaInterface.LuaDLL.lua_pushinteger(L, d);
			number = 1;
		}
		catch (System.Exception e)
		{
			number = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index offsetX on a nil value");
		}
		return number;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_offsetY(System.IntPtr L)
	{
		object obj = null;
		int number;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenText sandyDOTweenText = (SandyDOTweenText)obj;
			int d = sandyDOTweenText.offsetY;
			LuaInterface.LuaDLL.lua_pushinteger(L, d);
			number = 1;
		}
		catch (System.Exception e)
		{
			number = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index offsetY on a nil value");
		}
		return number;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_cacheCompPos(System.IntPtr L)
	{
		object obj = null;
		int number;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenText sandyDOTweenText = (SandyDOTweenText)obj;
			// Vector3 is a struct, so this reads a copy; Lua code changing the returned vector has
			// to assign it back through the setter for the object to see the change.
			UnityEngine.Vector3 cacheCompPos = sandyDOTweenText.cacheCompPos;
			LuaInterface.ToLua.Push(L, cacheCompPos);
			number = 1;
		}
		catch (System.Exception e)
		{
			number = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index cacheCompPos on a nil value");
		}
		return number;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_worldSpace(System.IntPtr L)
	{
		object obj = null;
		int number;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenText sandyDOTweenText = (SandyDOTweenText)obj;
			bool boolean = sandyDOTweenText.worldSpace;
			LuaInterface.LuaDLL.lua_pushboolean(L, boolean);
			number = 1;
		}
		catch (System.Exception e)
		{
			number = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index worldSpace on a nil value");
		}
		return number;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_textStr(System.IntPtr L)
	{
		object obj = null;
		int number;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenText sandyDOTweenText = (SandyDOTweenText)obj;
			string textStr = sandyDOTweenText.textStr;
			// The string is pushed as it stands, with no conversion beyond what lua_pushstring
			// does.
			LuaInterface.LuaDLL.lua_pushstring(L, textStr);
			number = 1;
		}
		catch (System.Exception e)
		{
			number = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index textStr on a nil value");
		}
		return number;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_richText(System.IntPtr L)
	{
		object obj = null;
		int number;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenText sandyDOTweenText = (SandyDOTweenText)obj;
			bool boolean = sandyDOTweenText.richText;
			LuaInterface.LuaDLL.lua_pushboolean(L, boolean);
			number = 1;
		}
		catch (System.Exception e)
		{
			number = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index richText on a nil value");
		}
		return number;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_offsetX(System.IntPtr L)
	{
		object obj = null;
		int number;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenText sandyDOTweenText = (SandyDOTweenText)obj;
			// luaL_checknumber yields a double and the cast truncates toward zero, so 3.7 becomes
			// 3 and -2.5 becomes -2.
			int offsetX = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			sandyDOTweenText.offsetX = offsetX;
			number = 0;
		}
		catch (System.Exception e)
		{
			number = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index offsetX on a nil value");
		}
		return number;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_offsetY(System.IntPtr L)
	{
		object obj = null;
		int number;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenText sandyDOTweenText = (SandyDOTweenText)obj;
			// Same truncation as offsetX: a Lua value of 10.9 stores 10.
			int offsetY = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			sandyDOTweenText.offsetY = offsetY;
			number = 0;
		}
		catch (System.Exception e)
		{
			number = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index offsetY on a nil value");
		}
		return number;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_cacheCompPos(System.IntPtr L)
	{
		object obj = null;
		int number;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenText sandyDOTweenText = (SandyDOTweenText)obj;
			// Unlike the other setters, the value is converted with ToVector3 and not a Check
			// function.
			UnityEngine.Vector3 cacheCompPos = LuaInterface.ToLua.ToVector3(L, 2);
			sandyDOTweenText.cacheCompPos = cacheCompPos;
			number = 0;
		}
		catch (System.Exception e)
		{
			number = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index cacheCompPos on a nil value");
		}
		return number;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_worldSpace(System.IntPtr L)
	{
		object obj = null;
		int number;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenText sandyDOTweenText = (SandyDOTweenText)obj;
			// luaL_checkboolean reads argument 2 as the new flag value.
			bool worldSpace = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			sandyDOTweenText.worldSpace = worldSpace;
			number = 0;
		}
		catch (System.Exception e)
		{
			number = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index worldSpace on a nil value");
		}
		return number;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_textStr(System.IntPtr L)
	{
		object obj = null;
		int number;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenText sandyDOTweenText = (SandyDOTweenText)obj;
			// CheckString reads argument 2 as the new text.
			string textStr = LuaInterface.ToLua.CheckString(L, 2);
			sandyDOTweenText.textStr = textStr;
			number = 0;
		}
		catch (System.Exception e)
		{
			number = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index textStr on a nil value");
		}
		return number;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_richText(System.IntPtr L)
	{
		object obj = null;
		int number;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SandyDOTweenText sandyDOTweenText = (SandyDOTweenText)obj;
			// Same boolean read as worldSpace; returning 0 means the assignment yields no values
			// to Lua.
			bool richText = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			sandyDOTweenText.richText = richText;
			number = 0;
		}
		catch (System.Exception e)
		{
			// The catch handler gets the object read from argument 1 and the nil-index message
			// naming richText.
			number = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index richText on a nil value");
		}
		return number;
	}
}
