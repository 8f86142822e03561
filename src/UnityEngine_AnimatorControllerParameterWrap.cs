/// <summary>
/// Binds UnityEngine.AnimatorControllerParameter into a ToLua Lua state, so scripts can construct
/// it, compare and hash it, and read or write its properties. Register must run against the state
/// before any callback can be reached, because it maps each Lua-side name to one of the static
/// functions below. Each callback receives only the raw state pointer and reads its arguments from
/// Lua stack slots, with slot 1 holding the instance for methods and properties. It then pushes any
/// result and returns how many values it pushed. Exceptions thrown inside a callback are caught and
/// passed to toluaL_exception, so they surface as Lua errors instead of crossing the native
/// boundary.
/// </summary>
public class UnityEngine_AnimatorControllerParameterWrap
{
	/// <summary>
	/// Every RegFunction and RegVar call must stay between BeginClass and EndClass, since they
	/// attach to the class that BeginClass opened.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{		
		// System.Object is passed as the base type of the class being registered.
		L.BeginClass(typeof(UnityEngine.AnimatorControllerParameter), typeof(System.Object));
		L.RegFunction("Equals", new LuaInterface.LuaCSFunction(Equals));
		L.RegFunction("GetHashCode", new LuaInterface.LuaCSFunction(GetHashCode));
		// Lua scripts create instances through New rather than by calling the type directly.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateUnityEngine_AnimatorControllerParameter));
		// __tostring is wired to the shared ToLua helper, so tostring(param) in Lua goes through
		// op_ToString.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.RegVar("name", new LuaInterface.LuaCSFunction(get_name), new LuaInterface.LuaCSFunction(set_name));
		// nameHash gets a null setter, which makes it read-only from Lua, while the other five
		// properties get both accessors.
		L.RegVar("nameHash", new LuaInterface.LuaCSFunction(get_nameHash), null);
		L.RegVar("type", new LuaInterface.LuaCSFunction(get_type), new LuaInterface.LuaCSFunction(set_type));
		L.RegVar("defaultFloat", new LuaInterface.LuaCSFunction(get_defaultFloat), new LuaInterface.LuaCSFunction(set_defaultFloat));
		L.RegVar("defaultInt", new LuaInterface.LuaCSFunction(get_defaultInt), new LuaInterface.LuaCSFunction(set_defaultInt));
		L.RegVar("defaultBool", new LuaInterface.LuaCSFunction(get_defaultBool), new LuaInterface.LuaCSFunction(set_defaultBool));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a callback invoked from native code, which ahead-of-time
	/// compiled Mono platforms need for delegates handed to native code.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUnityEngine_AnimatorControllerParameter(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments on the stack. Only a zero-argument New() is
			// accepted, so New(x) with any argument falls to the error branch.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				UnityEngine.AnimatorControllerParameter obj = new UnityEngine.AnimatorControllerParameter();
				// PushSealed pushes the new object onto the stack, and returning 1 tells Lua one
				// result is there.
				LuaInterface.ToLua.PushSealed(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UnityEngine.AnimatorControllerParameter.New");
			}
		}
		catch(System.Exception e)
		{
			// Converts the managed exception into a Lua error, and its return value is what Lua
			// receives from this callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Equals(System.IntPtr L)
	{
		try
		{
			// Exactly two arguments are required: the instance in slot 1 and the value to compare
			// in slot 2.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.AnimatorControllerParameter obj = (UnityEngine.AnimatorControllerParameter)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.AnimatorControllerParameter));
			// ToVarObject accepts any Lua value, so the comparand need not be an
			// AnimatorControllerParameter.
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			// When the instance resolves to null, the result is true only if the other value is
			// also null, which avoids calling Equals on a null reference.
			bool o = obj != null ? obj.Equals(arg0) : arg0 == null;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetHashCode(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.AnimatorControllerParameter obj = (UnityEngine.AnimatorControllerParameter)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.AnimatorControllerParameter));
			// Unlike Equals, there is no null guard here, so a null instance throws and the catch
			// below reports it.
			int o = obj.GetHashCode();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_name(System.IntPtr L)
	{
		// o is declared outside the try so the catch can pass the instance, possibly null, to
		// toluaL_exception along with the nil-index message.
		object o = null;

		try
		{
			// ToObject does not check the type. A value of the wrong type makes the cast below
			// throw InvalidCastException, which the catch reports.
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.AnimatorControllerParameter obj = (UnityEngine.AnimatorControllerParameter)o;
			string ret = obj.name;
            LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index name on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_nameHash(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.AnimatorControllerParameter obj = (UnityEngine.AnimatorControllerParameter)o;
			int ret = obj.nameHash;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index nameHash on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_type(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.AnimatorControllerParameter obj = (UnityEngine.AnimatorControllerParameter)o;
			UnityEngine.AnimatorControllerParameterType ret = obj.type;
            // The enum is pushed through the generic Push overload rather than as a raw integer.
            LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index type on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_defaultFloat(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.AnimatorControllerParameter obj = (UnityEngine.AnimatorControllerParameter)o;
			float ret = obj.defaultFloat;
            // The float widens to a Lua number (a double) without loss.
            LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index defaultFloat on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_defaultInt(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.AnimatorControllerParameter obj = (UnityEngine.AnimatorControllerParameter)o;
			int ret = obj.defaultInt;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index defaultInt on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_defaultBool(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.AnimatorControllerParameter obj = (UnityEngine.AnimatorControllerParameter)o;
			bool ret = obj.defaultBool;
            LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index defaultBool on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_name(System.IntPtr L)
	{
        object o = null;

        try
		{
            o = LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.AnimatorControllerParameter obj = (UnityEngine.AnimatorControllerParameter)o;
            // CheckString raises a Lua argument error if slot 2 is not a string.
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.name = arg0;
			// Setters push nothing, so they return 0.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index name on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_type(System.IntPtr L)
	{
        object o = null;

        try
		{
            o = LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.AnimatorControllerParameter obj = (UnityEngine.AnimatorControllerParameter)o;
            // CheckObject checks slot 2 against the enum type before the cast to
            // AnimatorControllerParameterType.
            UnityEngine.AnimatorControllerParameterType arg0 = (UnityEngine.AnimatorControllerParameterType)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.AnimatorControllerParameterType));
			obj.type = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index type on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_defaultFloat(System.IntPtr L)
	{
        object o = null;

        try
		{
            o = LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.AnimatorControllerParameter obj = (UnityEngine.AnimatorControllerParameter)o;
            // luaL_checknumber yields a double, which is narrowed to float here, so any precision
            // beyond float is dropped.
            float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.defaultFloat = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index defaultFloat on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_defaultInt(System.IntPtr L)
	{
        object o = null;

        try
		{
            o = LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.AnimatorControllerParameter obj = (UnityEngine.AnimatorControllerParameter)o;
            // The double is cast to int, which truncates toward zero: 2.7 becomes 2 and -2.7
            // becomes -2.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.defaultInt = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index defaultInt on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_defaultBool(System.IntPtr L)
	{
        object o = null;

        try
		{
            o = LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.AnimatorControllerParameter obj = (UnityEngine.AnimatorControllerParameter)o;
            // luaL_checkboolean requires slot 2 to hold a boolean.
            bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.defaultBool = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index defaultBool on a nil value");
		}
	}
}
