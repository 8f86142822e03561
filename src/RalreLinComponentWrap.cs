/// <summary>
/// Binds RalreLinComponent to a Lua state through the LuaInterface API, so scripts can construct
/// it, add or remove event listeners, and read or write its width, height and panel. Register
/// declares the class with RalreLinMonoBehaviour as its Lua base and maps each Lua name to one of
/// the static callbacks below. Each callback reads its arguments from the Lua stack at L, where
/// index 1 is the receiver for instance calls, converts them to C# values, calls the component,
/// pushes any result and returns the number of values pushed. Every callback catches managed
/// exceptions and passes them to toluaL_exception instead of letting them escape into native Lua
/// code.
/// </summary>
public class RalreLinComponentWrap
{
    /// <summary>
    /// Exposes RalreLinComponent to Lua as a subclass of RalreLinMonoBehaviour. comp is registered
    /// with a null setter, so scripts can read it but never assign it.
    /// </summary>
    public static void Register(LuaInterface.LuaState L)
    {
        // Every RegFunction and RegVar call that follows attaches to this class until EndClass
        // closes it.
        L.BeginClass(typeof(RalreLinComponent), typeof(RalreLinMonoBehaviour));
        L.RegFunction("addEventListener", new LuaInterface.LuaCSFunction(addEventListener));
        L.RegFunction("removeEventListener", new LuaInterface.LuaCSFunction(removeEventListener));
        L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateRalreLinComponent));
        // Routes Lua's tostring on an instance to the shared ToLua helper instead of a per-class
        // function.
        L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
        L.RegVar("width", new LuaInterface.LuaCSFunction(get_width), new LuaInterface.LuaCSFunction(set_width));
        L.RegVar("height", new LuaInterface.LuaCSFunction(get_height), new LuaInterface.LuaCSFunction(set_height));
        L.RegVar("panel", new LuaInterface.LuaCSFunction(get_panel), new LuaInterface.LuaCSFunction(set_panel));
        L.RegVar("comp", new LuaInterface.LuaCSFunction(get_comp), null);
        L.EndClass();
    }

    /// <summary>
    /// The callback attribute marks the method as callable from native Lua code; every callback in
    /// this class carries it.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateRalreLinComponent(System.IntPtr L)
    {
        try
        {
            // lua_gettop gives the number of arguments passed; New takes none, so a call such as
            // RalreLinComponent.New(1) has a count of 1 and raises the error below.
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                RalreLinComponent obj = new RalreLinComponent();
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: RalreLinComponent.New");
            }
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int addEventListener(System.IntPtr L)
    {
        try
        {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // Overloads are picked by argument count and by the type at stack index 3: an int or
            // an EventCallback, optionally followed by a string at index 4. With colon syntax,
            // comp:addEventListener("click", 5) puts comp at 1, "click" at 2 and 5 at 3, so count
            // is 3 and this int branch runs. Because the int test comes first, a number at index 3
            // never reaches a callback branch.
            if (count == 3 && (LuaInterface.TypeChecker.CheckTypes<int>(L, 3)))
            {
                RalreLinComponent obj = (RalreLinComponent)LuaInterface.ToLua.CheckObject<RalreLinComponent>(L, 1);
                string arg0 = LuaInterface.ToLua.CheckString(L, 2);
                // lua_tonumber returns a double and the cast truncates toward zero, so 5.9 becomes
                // 5.
                int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
                // Three-argument calls fill the third parameter with string.Empty.
                obj.addEventListener(arg0, arg1, string.Empty);
                return 0;
            }
            else if (count == 3 && (LuaInterface.TypeChecker.CheckTypes<SandyEvent.EventCallback>(L, 3)))
            {
                RalreLinComponent obj = (RalreLinComponent)LuaInterface.ToLua.CheckObject<RalreLinComponent>(L, 1);
                string arg0 = LuaInterface.ToLua.CheckString(L, 2);
                // ToObject is enough here because CheckTypes has already confirmed index 3 holds
                // an EventCallback.
                SandyEvent.EventCallback arg1 = (SandyEvent.EventCallback)LuaInterface.ToLua.ToObject(L, 3);
                obj.addEventListener(arg0, arg1, string.Empty);
                return 0;
            }
            else if (count == 4 && (LuaInterface.TypeChecker.CheckTypes<SandyEvent.EventCallback, string>(L, 3)))
            {
                RalreLinComponent obj = (RalreLinComponent)LuaInterface.ToLua.CheckObject<RalreLinComponent>(L, 1);
                string arg0 = LuaInterface.ToLua.CheckString(L, 2);
                SandyEvent.EventCallback arg1 = (SandyEvent.EventCallback)LuaInterface.ToLua.ToObject(L, 3);
                // ToString rather than CheckString, since the type test on this branch already
                // covered index 4.
                string arg2 = LuaInterface.ToLua.ToString(L, 4);
                obj.addEventListener(arg0, arg1, arg2);
                return 0;
            }
            else if (count == 4 && (LuaInterface.TypeChecker.CheckTypes<int, string>(L, 3)))
            {
                RalreLinComponent obj = (RalreLinComponent)LuaInterface.ToLua.CheckObject<RalreLinComponent>(L, 1);
                string arg0 = LuaInterface.ToLua.CheckString(L, 2);
                int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
                string arg2 = LuaInterface.ToLua.ToString(L, 4);
                obj.addEventListener(arg0, arg1, arg2);
                return 0;
            }
            else
            {
                // Any other shape, such as two arguments or a table at index 3, raises a Lua error
                // with this message.
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: RalreLinComponent.addEventListener");
            }
        }
        catch (System.Exception e)
        {
            // Converts the managed exception into a Lua error, so the script sees a failure
            // instead of a crash.
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int removeEventListener(System.IntPtr L)
    {
        try
        {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // Uses the same four overloads in the same order as addEventListener, so an argument
            // list shaped like an addEventListener call selects the matching removeEventListener
            // branch.
            if (count == 3 && (LuaInterface.TypeChecker.CheckTypes<int>(L, 3)))
            {
                RalreLinComponent obj = (RalreLinComponent)LuaInterface.ToLua.CheckObject<RalreLinComponent>(L, 1);
                string arg0 = LuaInterface.ToLua.CheckString(L, 2);
                int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
                // As in the add path, a missing string argument becomes string.Empty.
                obj.removeEventListener(arg0, arg1, string.Empty);
                return 0;
            }
            else if (count == 3 && (LuaInterface.TypeChecker.CheckTypes<SandyEvent.EventCallback>(L, 3)))
            {
                RalreLinComponent obj = (RalreLinComponent)LuaInterface.ToLua.CheckObject<RalreLinComponent>(L, 1);
                string arg0 = LuaInterface.ToLua.CheckString(L, 2);
                SandyEvent.EventCallback arg1 = (SandyEvent.EventCallback)LuaInterface.ToLua.ToObject(L, 3);
                obj.removeEventListener(arg0, arg1, string.Empty);
                return 0;
            }
            else if (count == 4 && (LuaInterface.TypeChecker.CheckTypes<SandyEvent.EventCallback, string>(L, 3)))
            {
                RalreLinComponent obj = (RalreLinComponent)LuaInterface.ToLua.CheckObject<RalreLinComponent>(L, 1);
                string arg0 = LuaInterface.ToLua.CheckString(L, 2);
                SandyEvent.EventCallback arg1 = (SandyEvent.EventCallback)LuaInterface.ToLua.ToObject(L, 3);
                string arg2 = LuaInterface.ToLua.ToString(L, 4);
                obj.removeEventListener(arg0, arg1, arg2);
                return 0;
            }
            else if (count == 4 && (LuaInterface.TypeChecker.CheckTypes<int, string>(L, 3)))
            {
                RalreLinComponent obj = (RalreLinComponent)LuaInterface.ToLua.CheckObject<RalreLinComponent>(L, 1);
                string arg0 = LuaInterface.ToLua.CheckString(L, 2);
                int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
                string arg2 = LuaInterface.ToLua.ToString(L, 4);
                obj.removeEventListener(arg0, arg1, arg2);
                return 0;
            }
            else
            {
                // Same failure path as addEventListener, with the message naming this method.
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: RalreLinComponent.removeEventListener");
            }
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_width(System.IntPtr L)
    {
        // o is declared outside the try so the catch can pass the receiver, possibly still null,
        // to toluaL_exception together with the nil-index message.
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            // A null receiver casts without error and then fails on the property read, which the
            // catch reports with the width message. An object of another type fails here with an
            // invalid cast.
            RalreLinComponent obj = (RalreLinComponent)o;
            int ret = obj.width;
            // width is pushed as a Lua integer, and the 1 returned tells Lua one value is on the
            // stack.
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index width on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_height(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            RalreLinComponent obj = (RalreLinComponent)o;
            // Same pattern as get_width, reading height instead.
            int ret = obj.height;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index height on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_panel(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            RalreLinComponent obj = (RalreLinComponent)o;
            SandyPanel ret = obj.panel;
            // Push chooses the Lua representation for the SandyPanel value, whatever its runtime
            // type.
            LuaInterface.ToLua.Push(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index panel on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_comp(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            RalreLinComponent obj = (RalreLinComponent)o;
            // comp has only this getter; Register passes no setter for it.
            SandyComponent ret = obj.comp;
            LuaInterface.ToLua.Push(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index comp on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_width(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            RalreLinComponent obj = (RalreLinComponent)o;
            // luaL_checknumber raises a Lua error if argument 2 is not a number. The cast then
            // truncates, so assigning 12.7 stores 12.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.width = arg0;
            // Setters push nothing, so they return 0.
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index width on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_height(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            RalreLinComponent obj = (RalreLinComponent)o;
            // Same conversion as set_width: a non-number value raises a Lua error, and fractional
            // values are truncated.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.height = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index height on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_panel(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            RalreLinComponent obj = (RalreLinComponent)o;
            // CheckObject raises a Lua error unless argument 2 is a SandyPanel, so the assignment
            // below only runs with a value of that type.
            SandyPanel arg0 = (SandyPanel)LuaInterface.ToLua.CheckObject<SandyPanel>(L, 2);
            obj.panel = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index panel on a nil value");
        }
    }
}
