/// <summary>
/// Exposes BundleGroupLoader to Lua scripts through the tolua binding. Register declares the class,
/// its methods, a constructor and four fields on a LuaState, and each static callback below is what
/// Lua runs when a script uses one of those names. Every callback reads its arguments off the Lua
/// stack by position, with the loader at index 1, forwards them to the matching loader member,
/// pushes any result and returns how many values it pushed. Exceptions thrown inside a callback are
/// caught and handed to toluaL_exception, which reports them to the script as Lua errors. The
/// wrapper holds no state of its own, and Register has to run before scripts can reach any of these
/// names.
/// </summary>
public class BundleGroupLoaderWrap {
  public BundleGroupLoaderWrap() {

  }

  /// <summary>
  /// BeginClass opens the class and EndClass closes it, so every RegFunction and RegVar call has to
  /// sit between the two. The Lua-side names are the strings given here, not the C# method names.
  /// </summary>
  public static void Register(LuaInterface.LuaState L) {
    // RalreLinMonoBehaviour is the base type here, so scripts can look up its registered members
    // on a loader as well.
    L.BeginClass(typeof(BundleGroupLoader), typeof(RalreLinMonoBehaviour), null);
    L.RegFunction("log", log);
    L.RegFunction("LoadFromFileAsync", LoadFromFileAsync);
    L.RegFunction("LoadFromMemoryAsync", LoadFromMemoryAsync);
    L.RegFunction("LoadFromWWW", LoadFromWWW);
    L.RegFunction("unload", unload);
    L.RegFunction("relive", relive);
    L.RegFunction("laterDispose", laterDispose);
    L.RegFunction("checkDispose", checkDispose);
    L.RegFunction("Dispose", Dispose);
    L.RegFunction("disposeNow", disposeNow);
    L.RegFunction("clearResRef", clearResRef);
    L.RegFunction("checkAdd", checkAdd);
    // Lua calls BundleGroupLoader.New() for construction, which reaches _CreateBundleGroupLoader
    // rather than a constructor directly.
    L.RegFunction("New", _CreateBundleGroupLoader);
    L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
    // Each RegVar pairs a getter and a setter callback, and property reads and writes on a loader
    // from Lua go through them.
    L.RegVar("pkgPath", get_pkgPath, set_pkgPath);
    L.RegVar("loadType", get_loadType, set_loadType);
    L.RegVar("dispose_total", get_dispose_total, set_dispose_total);
    // The setter is null, so scripts can read assetBundle but not assign it.
    L.RegVar("assetBundle", get_assetBundle, null);
    L.EndClass();
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int _CreateBundleGroupLoader(System.IntPtr L) {
    try {
      int count = LuaInterface.LuaDLL.lua_gettop(L);

      if (count == 0) {
        BundleGroupLoader obj = new BundleGroupLoader();
        LuaInterface.ToLua.PushObject(L, obj);
        return 1;
      }
      else {
        return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: BundleGroupLoader.New");
      }
    }
    catch (System.Exception e) {
      // The value returned here is what the Lua call sees, so an exception from the constructor
      // becomes a Lua error rather than escaping into native code.
      return LuaInterface.LuaDLL.toluaL_exception(L, e);
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int log(System.IntPtr L) {
    try {
      // Exactly one argument, the loader, is allowed, and the string from log() is pushed as the
      // single return value.
      LuaInterface.ToLua.CheckArgsCount(L, 1);
      BundleGroupLoader obj = (BundleGroupLoader)LuaInterface.ToLua.CheckObject<BundleGroupLoader>(L, 1);
      string o = obj.log();
      LuaInterface.LuaDLL.lua_pushstring(L, o);
      return 1;
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e);
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int LoadFromFileAsync(System.IntPtr L) {
    try {
      // Takes the loader and one path string. Nothing is pushed, so the script gets zero return
      // values.
      LuaInterface.ToLua.CheckArgsCount(L, 2);
      BundleGroupLoader obj = (BundleGroupLoader)LuaInterface.ToLua.CheckObject<BundleGroupLoader>(L, 1);
      string arg0 = LuaInterface.ToLua.CheckString(L, 2);
      obj.LoadFromFileAsync(arg0);
      return 0;
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e);
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int LoadFromMemoryAsync(System.IntPtr L) {
    try {
      // The stack order is loader, string, byte buffer, string. CheckByteBuffer reads index 3 as a
      // byte array before all three are forwarded in that order.
      LuaInterface.ToLua.CheckArgsCount(L, 4);
      BundleGroupLoader obj = (BundleGroupLoader)LuaInterface.ToLua.CheckObject<BundleGroupLoader>(L, 1);
      string arg0 = LuaInterface.ToLua.CheckString(L, 2);
      byte[] arg1 = LuaInterface.ToLua.CheckByteBuffer(L, 3);
      string arg2 = LuaInterface.ToLua.CheckString(L, 4);
      obj.LoadFromMemoryAsync(arg0, arg1, arg2);
      return 0;
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e);
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int LoadFromWWW(System.IntPtr L) {
    try {
      // Takes the loader and two strings, forwarded in stack order. It returns nothing to Lua.
      LuaInterface.ToLua.CheckArgsCount(L, 3);
      BundleGroupLoader obj = (BundleGroupLoader)LuaInterface.ToLua.CheckObject<BundleGroupLoader>(L, 1);
      string arg0 = LuaInterface.ToLua.CheckString(L, 2);
      string arg1 = LuaInterface.ToLua.CheckString(L, 3);
      obj.LoadFromWWW(arg0, arg1);
      return 0;
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e);
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int unload(System.IntPtr L) {
    try {
      // Only the loader is accepted. Like relive and clearResRef below, it pushes no result.
      LuaInterface.ToLua.CheckArgsCount(L, 1);
      BundleGroupLoader obj = (BundleGroupLoader)LuaInterface.ToLua.CheckObject<BundleGroupLoader>(L, 1);
      obj.unload();
      return 0;
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e);
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int relive(System.IntPtr L) {
    try {
      LuaInterface.ToLua.CheckArgsCount(L, 1);
      BundleGroupLoader obj = (BundleGroupLoader)LuaInterface.ToLua.CheckObject<BundleGroupLoader>(L, 1);
      obj.relive();
      return 0;
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e);
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int laterDispose(System.IntPtr L) {
    try {
      // Picks the call by argument count. With only the loader (count 1), the string defaults to
      // string.Empty, so loader:laterDispose() forwards an empty string. With one string (count
      // 2), that string is forwarded. Any other count raises a Lua error.
      int count = LuaInterface.LuaDLL.lua_gettop(L);

      if (count == 1) {
        BundleGroupLoader obj = (BundleGroupLoader)LuaInterface.ToLua.CheckObject<BundleGroupLoader>(L, 1);
        bool o = obj.laterDispose(string.Empty);
        LuaInterface.LuaDLL.lua_pushboolean(L, o);
        return 1;
      }
      else if (count == 2) {
        BundleGroupLoader obj = (BundleGroupLoader)LuaInterface.ToLua.CheckObject<BundleGroupLoader>(L, 1);
        string arg0 = LuaInterface.ToLua.CheckString(L, 2);
        bool o = obj.laterDispose(arg0);
        LuaInterface.LuaDLL.lua_pushboolean(L, o);
        return 1;
      }
      return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: BundleGroupLoader.laterDispose");
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e);
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int checkDispose(System.IntPtr L) {
    try {
      LuaInterface.ToLua.CheckArgsCount(L, 2);
      BundleGroupLoader obj = (BundleGroupLoader)LuaInterface.ToLua.CheckObject<BundleGroupLoader>(L, 1);
      // luaL_checknumber yields a Lua number, and the cast to int drops any fraction toward zero.
      // So 3.9 arrives as 3 and -2.5 as -2.
      int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
      bool o = obj.checkDispose(arg0);
      LuaInterface.LuaDLL.lua_pushboolean(L, o);
      return 1;
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e);
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int Dispose(System.IntPtr L) {
    try {
      // There are three call shapes. loader:Dispose() calls Dispose("", true), loader:Dispose(s)
      // calls Dispose(s, true), and loader:Dispose(s, b) passes b through. The second parameter is
      // therefore true unless the script supplies it, and other counts raise a Lua error.
      int count = LuaInterface.LuaDLL.lua_gettop(L);

      if (count == 1) {
        BundleGroupLoader obj = (BundleGroupLoader)LuaInterface.ToLua.CheckObject<BundleGroupLoader>(L, 1);
        bool o = obj.Dispose(string.Empty, true);
        LuaInterface.LuaDLL.lua_pushboolean(L, o);
        return 1;
      }
      else if (count == 2) {
        BundleGroupLoader obj = (BundleGroupLoader)LuaInterface.ToLua.CheckObject<BundleGroupLoader>(L, 1);
        string arg0 = LuaInterface.ToLua.CheckString(L, 2);
        bool o = obj.Dispose(arg0, true);
        LuaInterface.LuaDLL.lua_pushboolean(L, o);
        return 1;
      }
      else if (count == 3) {
        BundleGroupLoader obj = (BundleGroupLoader)LuaInterface.ToLua.CheckObject<BundleGroupLoader>(L, 1);
        string arg0 = LuaInterface.ToLua.CheckString(L, 2);
        bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
        bool o = obj.Dispose(arg0, arg1);
        LuaInterface.LuaDLL.lua_pushboolean(L, o);
        return 1;
      }
      return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: BundleGroupLoader.Dispose");
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e);
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int disposeNow(System.IntPtr L) {
    try {
      LuaInterface.ToLua.CheckArgsCount(L, 2);
      BundleGroupLoader obj = (BundleGroupLoader)LuaInterface.ToLua.CheckObject<BundleGroupLoader>(L, 1);
      // Same int truncation as checkDispose: a script passing 1.5 hands 1 to disposeNow, whose
      // boolean result is pushed back.
      int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
      bool o = obj.disposeNow(arg0);
      LuaInterface.LuaDLL.lua_pushboolean(L, o);
      return 1;
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e);
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int clearResRef(System.IntPtr L) {
    try {
      LuaInterface.ToLua.CheckArgsCount(L, 1);
      BundleGroupLoader obj = (BundleGroupLoader)LuaInterface.ToLua.CheckObject<BundleGroupLoader>(L, 1);
      obj.clearResRef();
      return 0;
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e);
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int checkAdd(System.IntPtr L) {
    try {
      LuaInterface.ToLua.CheckArgsCount(L, 2);
      BundleGroupLoader obj = (BundleGroupLoader)LuaInterface.ToLua.CheckObject<BundleGroupLoader>(L, 1);
      // The number at index 2 is truncated to int as in checkDispose. Nothing is returned to the
      // script.
      int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
      obj.checkAdd(arg0);
      return 0;
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e);
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int get_pkgPath(System.IntPtr L) {
    // o is declared outside the try so the catch block can pass it, possibly null, to
    // toluaL_exception together with the nil-index message. If index 1 holds nil, o stays null and
    // the member access below throws, which lands in that catch.
    object o = null;

    try {
      // Property callbacks use ToObject rather than CheckObject, so the type is not checked up
      // front. A value of the wrong type fails on the cast below with an InvalidCastException,
      // which is caught like any other.
      o = LuaInterface.ToLua.ToObject(L, 1);
      BundleGroupLoader obj = (BundleGroupLoader)o;
      string ret = obj.pkgPath;
      LuaInterface.LuaDLL.lua_pushstring(L, ret);
      return 1;
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index pkgPath on a nil value");
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int get_loadType(System.IntPtr L) {
    object o = null;

    try {
      o = LuaInterface.ToLua.ToObject(L, 1);
      BundleGroupLoader obj = (BundleGroupLoader)o;
      int ret = obj.loadType;
      // The int field is pushed as a Lua integer.
      LuaInterface.LuaDLL.lua_pushinteger(L, ret);
      return 1;
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index loadType on a nil value");
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int get_dispose_total(System.IntPtr L) {
    object o = null;

    try {
      o = LuaInterface.ToLua.ToObject(L, 1);
      BundleGroupLoader obj = (BundleGroupLoader)o;
      int ret = obj.dispose_total;
      LuaInterface.LuaDLL.lua_pushinteger(L, ret);
      return 1;
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index dispose_total on a nil value");
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int get_assetBundle(System.IntPtr L) {
    object o = null;

    try {
      o = LuaInterface.ToLua.ToObject(L, 1);
      BundleGroupLoader obj = (BundleGroupLoader)o;
      UnityEngine.AssetBundle ret = obj.assetBundle;
      // AssetBundle is pushed with PushSealed, the library's push for sealed types.
      LuaInterface.ToLua.PushSealed(L, ret);
      return 1;
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index assetBundle on a nil value");
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int set_pkgPath(System.IntPtr L) {
    object o = null;

    try {
      o = LuaInterface.ToLua.ToObject(L, 1);
      BundleGroupLoader obj = (BundleGroupLoader)o;
      // The new value is read from index 2, and CheckString raises an error if it is not a string,
      // leaving the field unchanged.
      string arg0 = LuaInterface.ToLua.CheckString(L, 2);
      obj.pkgPath = arg0;
      return 0;
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index pkgPath on a nil value");
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int set_loadType(System.IntPtr L) {
    object o = null;

    try {
      o = LuaInterface.ToLua.ToObject(L, 1);
      BundleGroupLoader obj = (BundleGroupLoader)o;
      // The assigned number is truncated to int, so setting loadType to 2.7 from Lua stores 2.
      int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
      obj.loadType = arg0;
      return 0;
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index loadType on a nil value");
    }
  }

  [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
  static int set_dispose_total(System.IntPtr L) {
    object o = null;

    try {
      o = LuaInterface.ToLua.ToObject(L, 1);
      BundleGroupLoader obj = (BundleGroupLoader)o;
      // Same truncation as loadType: assigning -0.5 stores 0.
      int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
      obj.dispose_total = arg0;
      return 0;
    }
    catch (System.Exception e) {
      return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index dispose_total on a nil value");
    }
  }
}
