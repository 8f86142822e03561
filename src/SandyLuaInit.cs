/*
 * Replaces the global Lua require with a C# function that serves modules from in-memory caches
 * instead of files: luacache holds raw script bytes, and luacacheNew holds precompiled LuaFunction
 * chunks. RegisterFunc chooses which loader to install from SandyCore.useNewLuaLoader, and the
 * static inited flag keeps that setup to a single run. On the first require of a module, its cache
 * entry is run once, then removed, and the result is stored in the _LOADED registry table. Later
 * requires return that stored value, so a module must be added to a cache before Lua first
 * requires it.
 */
using UnityEngine;
using DG.Tweening;
using System.Runtime;
using System.Collections.Generic;
using LuaInterface;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.AI;

public class SandyLuaInit
{
	
	/// <summary>
	/// Created lazily by the Instance getter and reused for the rest of the process.
	/// </summary>
	private static SandyLuaInit _mgr;
    // require 回调
    private LuaCSFunction requireFunction;
    // lua状态
    public IntPtr luaState;

	public SandyLuaInit ()
	{
	}
	
	public static SandyLuaInit Instance {
		get {
			if (_mgr == null) {
				_mgr = new SandyLuaInit ();
			}
            return _mgr;
		}
	}

	/// <summary>
	/// Requires s to be at least four characters long, or Substring throws. A trailing ".lua" is
	/// stripped ("ui.main.lua" becomes "ui.main"), and an existing entry is replaced. Keys are not
	/// converted from slashes, while require turns "/" into ".", so keys must already use dots to
	/// be found.
	/// </summary>
	public static void addLuaByte (string s, byte[] b)
	{
		if (s.Substring(s.Length - 4) == ".lua") {
			s = s.Substring(0, s.Length - 4);
		}

		if (luacache.ContainsKey (s)) {
			luacache.Remove (s);
		}
		luacache.Add (s, b);


    }

    public static void addLuaCacheNew (string s, LuaFunction b)
    {
        if (s.Substring(s.Length - 4) == ".lua") {
            s = s.Substring(0, s.Length - 4);
        }

        if (luacacheNew.ContainsKey(s)) {
            luacacheNew.Remove(s);
        }
        luacacheNew.Add(s, b);

    }

    /// <summary>
    /// Looks only in the precompiled cache, first by the exact name and then under the
    /// "sandy.toLua." prefix; it returns null if neither is present.
    /// </summary>
    public static LuaFunction FindLoadedFile(string fileName)
    {
        if (luacacheNew.ContainsKey(fileName))
        {
            return luacacheNew[fileName];
        }

        string scriptName = "sandy.toLua." + fileName;

        if (luacacheNew.ContainsKey(scriptName))
        {
            return luacacheNew[scriptName];
        }
        return null;
	}

    public static Dictionary<string, byte[]> luacache = new Dictionary<string, byte[]>();

    public static Dictionary<string, LuaFunction> luacacheNew = new Dictionary<string, LuaFunction>();

    private static List<string> registerLuas = new List<string>();
    

    /// <summary>
    /// Static, so a second RegisterFunc call, through either loader, does nothing for the rest of
    /// the process.
    /// </summary>
    public static bool inited = false;
	
	public void RegisterFunc ()
	{
        if (SandyCore.useNewLuaLoader) {
            _RegisterFuncNew();
        } else {
            _RegisterFunc();
        }
    }

	private void _RegisterFunc ()
	{
        if (inited)
            return;

        inited = true;

        registerLuas.Clear();

		LuaScriptMgr.Instance.Init ();

        SandyDebug.Log("LuaCache", luacache.Count);

		luaState = LuaScriptMgr.Instance.GetL ();

		requireFunction = new LuaCSFunction (Require);
		LuaDLL.tolua_pushcfunction (luaState, requireFunction);
		// Overwrites the global require, so every later require in this Lua state goes through
		// Require.
		LuaDLL.lua_setfield (luaState, LuaIndexes.LUA_GLOBALSINDEX, "require");
		LuaScriptMgr.Instance.loadLuas ();
	}

    private void _RegisterFuncNew ()
    {
        if (inited)
            return;

        inited = true;

        registerLuas.Clear();

        LuaScriptMgr.Instance.InitNew ();

        SandyDebug.Log("LuaCache", luacache.Count);

        luaState = LuaScriptMgr.Instance.GetL ();

        requireFunction = new LuaCSFunction (RequireNew);
        LuaDLL.tolua_pushcfunction (luaState, requireFunction);
        LuaDLL.lua_setfield (luaState, LuaIndexes.LUA_GLOBALSINDEX, "require");
        LuaScriptMgr.Instance.loadLuas ();
    }
    
    /// <summary>
    /// Marks the static method as callable from native code under ahead-of-time compilation, where
    /// an ordinary delegate cannot be marshalled back.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int Require(IntPtr L)
    {
        return RequireLua(L);
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int RequireNew(IntPtr L)
    {
        return RequireLuaNew(L);
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int RequireLua(System.IntPtr L)
    {
		string fileName = string.Empty;
		fileName = LuaDLL.lua_tostring (L, 1);

		// For example, require("ui/main") looks up "ui.main", then "sandy.toLua.ui.main".
		fileName = fileName.Replace ("/", "."); 

		// Stack layout after these calls: slot 1 holds the module name and slot 2 holds the
		// _LOADED table, which the setfield and getfield calls below address as 2.
		LuaDLL.lua_settop (L, 1);
		LuaDLL.lua_getfield (L, LuaIndexes.LUA_REGISTRYINDEX, "_LOADED");
		LuaDLL.lua_getfield (L, 2, fileName);

		// The existing _LOADED value does not decide the path taken; whether code runs depends
		// only on the cache still holding the module.
		LuaDLL.lua_toboolean (L, -1);
		LuaDLL.lua_pop (L, 1);
		   
        byte[] scriptAry = null;

		string scriptName = string.Empty;
		scriptName = fileName;

		if (luacache.ContainsKey (scriptName)) {
			scriptAry = luacache [scriptName];
		} else {
			scriptName = "sandy.toLua." + fileName;

			if (luacache.ContainsKey (scriptName)) {
				scriptAry = luacache [scriptName];
			}
		}

        if (scriptAry != null) {
            if (LuaDLL.luaL_loadbuffer(L, scriptAry, scriptAry.Length, fileName) == 0) {
                LuaDLL.lua_call(L, 0, 1);
            } else {
                SandyDebug.LogError("not read lua", fileName, scriptAry.Length);
            }

			// A non-nil return value from the chunk becomes the module's _LOADED entry.
			if (!LuaDLL.lua_isnil (L, -1)) {
				LuaDLL.lua_setfield (L, 2, fileName);
			}
		} else {
            SandyDebug.LogWarning("lua not find", fileName);
		}

		// Removing the entry means the chunk runs at most once; a later require finds nothing in
		// the cache and falls through to the stored _LOADED value.
		if (luacache.ContainsKey (scriptName)) {
			luacache.Remove (scriptName);
		}
       

		// As with standard require, a module that returned nothing is recorded as true, and the
		// top value, either the loaded result or that true, is the single value returned to Lua.
		LuaDLL.lua_getfield (L, 2, fileName);
		if (LuaDLL.lua_isnil (L, -1)) {
			LuaDLL.lua_pushboolean (L, true);   //true
			LuaDLL.lua_pushvalue (L, -1); 
			LuaDLL.lua_setfield (L, 2, fileName);
		}  

        return 1;
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int RequireLuaNew(System.IntPtr L)
    {
		string fileName = string.Empty;
		fileName = LuaDLL.lua_tostring (L, 1);

		fileName = fileName.Replace ("/", "."); 

		LuaDLL.lua_settop (L, 1);
		LuaDLL.lua_getfield (L, LuaIndexes.LUA_REGISTRYINDEX, "_LOADED");
		LuaDLL.lua_getfield (L, 2, fileName);

		LuaDLL.lua_toboolean (L, -1);
		LuaDLL.lua_pop (L, 1);
		   
        LuaFunction scriptAry = null;

		string scriptName = string.Empty;
		scriptName = fileName;

		if (luacacheNew.ContainsKey (scriptName)) {
            scriptAry = luacacheNew [scriptName];
		} else {
			scriptName = "sandy.toLua." + fileName;

			if (luacacheNew.ContainsKey (scriptName)) {
                scriptAry = luacacheNew [scriptName];
			}
		}

        if (scriptAry != null) {
            // The chunk runs on the requiring thread (a coroutine too), as the old loader's does.
            LuaDLL.lua_getref(L, scriptAry.GetReference());
            // Runs the cached precompiled chunk with no arguments and one result. When a name is
            // not found, this loader logs nothing, unlike RequireLua.
            LuaDLL.lua_call(L, 0, 1);

			if (!LuaDLL.lua_isnil (L, -1)) {
				LuaDLL.lua_setfield (L, 2, fileName);
			}
        }

		if (luacacheNew.ContainsKey (scriptName)) {
			luacacheNew.Remove (scriptName);
		}
       

		LuaDLL.lua_getfield (L, 2, fileName);
		if (LuaDLL.lua_isnil (L, -1)) {
			LuaDLL.lua_pushboolean (L, true);   //true
			LuaDLL.lua_pushvalue (L, -1); 
			LuaDLL.lua_setfield (L, 2, fileName);
		}  

        return 1;
    }
}
