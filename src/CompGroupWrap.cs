/// <summary>
/// Exposes the CompGroup type to a ToLua Lua state so scripts can construct it, call add, remove
/// and setSelectedIndex, and read or write three properties. Register declares the class with its
/// base type, binds each Lua name to a static callback, and then closes the class. Each callback
/// reads its arguments from the Lua stack, with the CompGroup in slot 1 and any argument in slot 2.
/// It then calls into the CompGroup and returns the number of values it pushed back. Any exception
/// is caught inside the callback and handed to toluaL_exception, which turns it into a Lua error.
/// </summary>
public class CompGroupWrap {
    public static void Register(LuaInterface.LuaState L) {
        // Passing the base type lets Lua scripts reach RalreLinMonoBehaviour members on a CompGroup
        // as well.
        L.BeginClass(typeof(CompGroup), typeof(RalreLinMonoBehaviour), null);
        // These strings are the names scripts use. A colon call such as g:add(c) places g in slot
        // 1 and c in slot 2.
        L.RegFunction("add", new LuaInterface.LuaCSFunction(add));
        L.RegFunction("remove", new LuaInterface.LuaCSFunction(remove));
        L.RegFunction("setSelectedIndex", new LuaInterface.LuaCSFunction(setSelectedIndex));
        // Exposed to scripts as CompGroup.New().
        L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateCompGroup));
        L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
        // RegVar pairs a getter with a setter. Reading g.selectEnable runs the getter, and
        // assigning to it runs the setter with the new value in slot 2.
        L.RegVar("selectEnable", new LuaInterface.LuaCSFunction(get_selectEnable), new LuaInterface.LuaCSFunction(set_selectEnable));
        L.RegVar("selectSameEvt", new LuaInterface.LuaCSFunction(get_selectSameEvt), new LuaInterface.LuaCSFunction(set_selectSameEvt));
        L.RegVar("selectedIndex", new LuaInterface.LuaCSFunction(get_selectedIndex), new LuaInterface.LuaCSFunction(set_selectedIndex));
        // EndClass closes the class opened by BeginClass, so every RegFunction and RegVar for
        // CompGroup sits between the two calls.
        L.EndClass();
    }

    /// <summary>
    /// This attribute marks the static method as a callback that native Lua code invokes through a
    /// function pointer.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int _CreateCompGroup(System.IntPtr L) {
        try {
            // lua_gettop reports how many arguments the script passed. Only zero is accepted, so
            // CompGroup.New(5) reaches the error branch.
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            if (count == 0) {
                // CompGroup derives from RalreLinMonoBehaviour, yet it is created with new rather
                // than AddComponent, so the instance is not attached to a GameObject.
                CompGroup obj = new CompGroup();
                LuaInterface.ToLua.PushObject(L, obj);
                // One value, the new object, was pushed, so one is returned.
                return 1;
            } else {
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: CompGroup.New");
            }
        } catch (System.Exception e) {
            // Raises a Lua error from the exception instead of letting it cross into native code.
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int add(System.IntPtr L) {
        try {
            // Two stack values are required: the group and the component. A dot call such as
            // g.add(c) passes only one and fails this check.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // CheckObject raises a Lua error if slot 1 does not hold a CompGroup.
            CompGroup obj = (CompGroup)LuaInterface.ToLua.CheckObject<CompGroup>(L, 1);
            SandyComponent arg0 = (SandyComponent)LuaInterface.ToLua.CheckObject<SandyComponent>(L, 2);
            obj.add(arg0);
            // Nothing is pushed back, so the Lua call returns no values.
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int remove(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            CompGroup obj = (CompGroup)LuaInterface.ToLua.CheckObject<CompGroup>(L, 1);
            SandyComponent arg0 = (SandyComponent)LuaInterface.ToLua.CheckObject<SandyComponent>(L, 2);
            // Follows the same stack layout and checks as add.
            obj.remove(arg0);
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int setSelectedIndex(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            CompGroup obj = (CompGroup)LuaInterface.ToLua.CheckObject<CompGroup>(L, 1);
            // luaL_checknumber yields a double, and the int cast truncates toward zero, so 2.7
            // becomes 2 and -1.5 becomes -1.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.setSelectedIndex(arg0);
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_selectEnable(System.IntPtr L) {
        // The variable is declared before the try so the catch can pass it along with the
        // nil-value message. If slot 1 held nil, o stays null.
        object o = null;

        try {
            // ToObject does not check the type. A wrong value in slot 1 makes the cast throw, and
            // the catch below handles it.
            o = LuaInterface.ToLua.ToObject(L, 1);
            CompGroup obj = (CompGroup)o;
            bool ret = obj.selectEnable;
            LuaInterface.LuaDLL.lua_pushboolean(L, ret);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index selectEnable on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_selectSameEvt(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            CompGroup obj = (CompGroup)o;
            bool ret = obj.selectSameEvt;
            LuaInterface.LuaDLL.lua_pushboolean(L, ret);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index selectSameEvt on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_selectedIndex(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            CompGroup obj = (CompGroup)o;
            int ret = obj.selectedIndex;
            // The int is pushed as a Lua integer.
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index selectedIndex on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_selectEnable(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            CompGroup obj = (CompGroup)o;
            // luaL_checkboolean raises a Lua error unless slot 2 holds a boolean.
            bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            obj.selectEnable = arg0;
            // An assignment returns no values to Lua.
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index selectEnable on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_selectSameEvt(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            CompGroup obj = (CompGroup)o;
            bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
            obj.selectSameEvt = arg0;
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index selectSameEvt on a nil value");
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_selectedIndex(System.IntPtr L) {
        object o = null;

        try {
            o = LuaInterface.ToLua.ToObject(L, 1);
            CompGroup obj = (CompGroup)o;
            // The same truncation applies here, so assigning 3.9 stores 3.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.selectedIndex = arg0;
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index selectedIndex on a nil value");
        }
    }
}
