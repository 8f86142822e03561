/*
 * Exposes VersionListVO to Lua through the ToLua binding layer. Register builds a Lua class table
 * that maps Lua names to the static callbacks below: a constructor, nine methods, a __tostring
 * hook, and a getter and setter for each of 66 fields. When a script calls a method or touches a
 * property, Lua invokes the matching callback with the Lua stack, where index 1 is the instance
 * and later indices are the arguments. The callback checks and converts those values, calls or
 * assigns the VersionListVO member, pushes any result, and returns how many values it pushed.
 * Every callback wraps its body in try/catch and turns managed exceptions into Lua errors through
 * LuaDLL.toluaL_exception. The class keeps no state of its own; all data lives in the
 * VersionListVO instances scripts pass in.
 */
using System;
using LuaInterface;

/// <summary>
/// Only static members matter here: nothing is stored between calls, so the same callbacks serve
/// every VersionListVO instance on every LuaState that Register has been run on.
/// </summary>
public class VersionListVOWrap
{
	public VersionListVOWrap()
	{
	}
	
	/// <summary>
	/// Builds the Lua-side class table for VersionListVO. Each RegFunction and RegVar call has to
	/// sit between BeginClass and EndClass so that it attaches to this class. The string is the
	/// name Lua scripts use, and the delegate is the static callback that runs. Lua names and
	/// callback names do not always match (writeToCacheAfterUpdate maps to
	/// WwritetoCacheAfterUpdate), so renaming either side means updating the pair here.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Registers VersionListVO with System.Object as its base type in ToLua's class hierarchy;
		// the third argument is left null.
		L.BeginClass(typeof(VersionListVO), typeof(System.Object), null);
		// Methods are called from Lua with colon syntax, as in obj:parser(text), so the instance
		// arrives at stack index 1 and the first real argument at index 2. Every method callback
		// below relies on that layout.
		L.RegFunction("parser", Lparser);
		// writeToCacheAfterUpdate and check_app_version accept a variable argument count and fill
		// missing trailing arguments with fixed defaults. The other methods demand an exact count
		// through CheckArgsCount.
		L.RegFunction("writeToCacheAfterUpdate", WwritetoCacheAfterUpdate);
		L.RegFunction("writeSoundPkgVersion", WwriteSoundPkgVersion);
		// writeToCacheAfterUpdate2 and writeToCacheAfterUpdate3 are separate Lua names bound to
		// separate callbacks, not overloads of writeToCacheAfterUpdate, so the count-based
		// dispatch of that method does not apply to them.
		L.RegFunction("writeToCacheAfterUpdate2", WwritetoCacheAfterUpdate2);
		L.RegFunction("writeToCacheAfterUpdate3", WwritetoCacheAfterUpdate3);
		L.RegFunction("check_app_version", Wcheck_app_version);
		L.RegFunction("parserJson", LparserJson);
		L.RegFunction("isOpen", LisOpen);
		L.RegFunction("getCDN", LgetCDN);
		// New is the Lua constructor and is called as VersionListVO.New() with a dot and no
		// arguments. VersionListVO:New() passes the class table as an argument and reaches the
		// error branch.
		L.RegFunction("New", _CreateVersionListVO);
		// tostring(obj) in Lua is routed to ToLua.op_ToString rather than to a callback in this
		// class.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// RegVar pairs a Lua property name with a getter and a setter. Reading obj.cachexml runs
		// the getter, and obj.cachexml = v runs the setter. All 66 registrations supply both, so
		// every property here is writable from Lua.
		L.RegVar("cachexml", get_cachexml, set_cachexml);
		L.RegVar("PC", get_PC, set_PC);
		L.RegVar("OPR", get_OPR, set_OPR);
		L.RegVar("SSF", get_SSF, set_SSF);
		L.RegVar("INNER", get_INNER, set_INNER);
		L.RegVar("PRODUCTCODE", get_PRODUCTCODE, set_PRODUCTCODE);
		L.RegVar("PRODUCTID", get_PRODUCTID, set_PRODUCTID);
		L.RegVar("PLUGIN", get_PLUGIN, set_PLUGIN);
		L.RegVar("RESVERSION", get_RESVERSION, set_RESVERSION);
		L.RegVar("CLIENTCONF", get_CLIENTCONF, set_CLIENTCONF);
		// clientConf_a and cdns are the two string[] properties. Their callbacks move whole arrays
		// in one step instead of single strings.
		L.RegVar("clientConf_a", get_clientConf_a, set_clientConf_a);
		// res_v, myv, logRec and toolbar_type are int properties, and forceLog and new_lua_loader
		// are bool. Every other property registered here is a string, and its type decides which
		// push or check call the callbacks use.
		L.RegVar("res_v", get_res_v, set_res_v);
		L.RegVar("myv", get_myv, set_myv);
		L.RegVar("forceLog", get_forceLog, set_forceLog);
		L.RegVar("sound_version", get_sound_version, set_sound_version);
		L.RegVar("pkgCrc", get_pkgCrc, set_pkgCrc);
		L.RegVar("pkgSize", get_pkgSize, set_pkgSize);
		L.RegVar("img_upload_url", get_img_upload_url, set_img_upload_url);
		L.RegVar("img_download_url", get_img_download_url, set_img_download_url);
		L.RegVar("app_version", get_app_version, set_app_version);
		L.RegVar("res_url", get_res_url, set_res_url);
		L.RegVar("cache_res_url", get_cache_res_url, set_cache_res_url);
		L.RegVar("update_type", get_update_type, set_update_type);
		L.RegVar("gam_server_list", get_gam_server_list, set_gam_server_list);
		L.RegVar("bulletin_date", get_bulletin_date, set_bulletin_date);
		L.RegVar("version_bulletin", get_version_bulletin, set_version_bulletin);
		L.RegVar("server_list_version", get_server_list_version, set_server_list_version);
		L.RegVar("domain_proxy", get_domain_proxy, set_domain_proxy);
		// res_version is a string property distinct from the int res_v. The two have separate
		// callbacks and are not kept in step by this class.
		L.RegVar("res_version", get_res_version, set_res_version);
		L.RegVar("domain_dyn_conf", get_domain_dyn_conf, set_domain_dyn_conf);
		L.RegVar("review_status", get_review_status, set_review_status);
		L.RegVar("pre_status", get_pre_status, set_pre_status);
		L.RegVar("func_open", get_func_open, set_func_open);
		L.RegVar("app_download_url", get_app_download_url, set_app_download_url);
		L.RegVar("cdns", get_cdns, set_cdns);
		L.RegVar("logRec", get_logRec, set_logRec);
		L.RegVar("domain_gam", get_domain_gam, set_domain_gam);
		L.RegVar("crash_domain", get_crash_domain, set_crash_domain);
		L.RegVar("enable_pay", get_enable_pay, set_enable_pay);
		L.RegVar("tickling_state", get_tickling_state, set_tickling_state);
		L.RegVar("share_state", get_share_state, set_share_state);
		L.RegVar("app_comment_url", get_app_comment_url, set_app_comment_url);
		L.RegVar("setCDN_url", get_setCDN_url, set_setCDN_url);
		L.RegVar("open_https", get_open_https, set_open_https);
		L.RegVar("review_open_state", get_review_open_state, set_review_open_state);
		L.RegVar("serverlist_group", get_serverlist_group, set_serverlist_group);
		L.RegVar("server_list_sid", get_server_list_sid, set_server_list_sid);
		L.RegVar("voice_upload_url", get_voice_upload_url, set_voice_upload_url);
		L.RegVar("gvoice_state", get_gvoice_state, set_gvoice_state);
		L.RegVar("voice_state", get_voice_state, set_voice_state);
		L.RegVar("domain_login_record", get_domain_login_record, set_domain_login_record);
		L.RegVar("soundPKG_url", get_soundPKG_url, set_soundPKG_url);
		L.RegVar("soundPKG_v", get_soundPKG_v, set_soundPKG_v);
		L.RegVar("server_list_sid_3", get_server_list_sid_3, set_server_list_sid_3);
		L.RegVar("server_list_sid_5", get_server_list_sid_5, set_server_list_sid_5);
		L.RegVar("domain_login_record_3", get_domain_login_record_3, set_domain_login_record_3);
		L.RegVar("domain_login_record_5", get_domain_login_record_5, set_domain_login_record_5);
		L.RegVar("area_tip_type", get_area_tip_type, set_area_tip_type);
		L.RegVar("toolbar_type", get_toolbar_type, set_toolbar_type);
		L.RegVar("report_fullcollect", get_report_fullcollect, set_report_fullcollect);
		L.RegVar("report_patch", get_report_patch, set_report_patch);
		L.RegVar("report_start", get_report_start, set_report_start);
		L.RegVar("shareVideoUrl", get_shareVideoUrl, set_shareVideoUrl);
		L.RegVar("new_lua_loader", get_new_lua_loader, set_new_lua_loader);
		L.RegVar("log_upload_url", get_log_upload_url, set_log_upload_url);
		// APPVERSION and app_version are distinct members with their own getter and setter. Lua
		// field lookup is case-sensitive, so scripts must use the exact spelling of the one they
		// mean.
		L.RegVar("APPVERSION", get_APPVERSION, set_APPVERSION);
		// Closes the class opened by BeginClass; a registration placed after this call would no
		// longer attach to VersionListVO.
		L.EndClass();
	}
	
	/// <summary>
	/// MonoPInvokeCallback marks the method as callable from native Lua code as a LuaCSFunction.
	/// Ahead-of-time builds such as IL2CPP need this for static callbacks handed to native code,
	/// and every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateVersionListVO(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of values Lua passed. Only zero is accepted, so New()
			// succeeds, while New(x) or VersionListVO:New() falls to luaL_throw.
			int count = LuaDLL.lua_gettop(L);
			
			if (count == 0)
			{
				VersionListVO obj = new VersionListVO();
				// PushObject wraps the new C# object as a Lua value. Returning 1 tells Lua that
				// exactly one result, the instance, is on the stack.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error carrying this text; its result is returned only so
				// the method still yields an int.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: VersionListVO.New");
			}
		}
		catch(Exception e)
		{
			// A managed exception, including one thrown by the VersionListVO constructor, becomes
			// a Lua error here instead of unwinding through native Lua frames.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Lparser(System.IntPtr L)
	{
		try
		{
			// The count includes the instance: obj:parser(text) passes exactly 2 values. Any other
			// count raises a Lua error before parser runs.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject raises a Lua error when index 1 is not a VersionListVO, which happens
			// when a script calls obj.parser(text) with a dot and the string lands at index 1.
			VersionListVO obj = (VersionListVO)ToLua.CheckObject<VersionListVO>(L, 1);
			// CheckString raises a Lua error if the value at index 2 cannot be read as a string.
			string arg0 = ToLua.CheckString(L, 2);
			bool o = obj.parser(arg0);
			// The bool from parser is pushed as a Lua boolean, and returning 1 gives the script
			// exactly that one value.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int WwritetoCacheAfterUpdate(System.IntPtr L)
	{
		try
		{
			// The argument count picks the defaults. obj:writeToCacheAfterUpdate() calls (0,
			// false), obj:writeToCacheAfterUpdate(5) calls (5, false), and
			// obj:writeToCacheAfterUpdate(5, true) calls (5, true). Zero values, or four or more,
			// fall to the error branch.
			int count = LuaDLL.lua_gettop(L);
			
			if (count == 1)
			{
				VersionListVO obj = (VersionListVO)ToLua.CheckObject<VersionListVO>(L, 1);
				// The 0 and false are fixed in this wrapper. A Lua call with only the instance
				// passes these values whatever the C# signature declares.
				obj.writeToCacheAfterUpdate(0, false);
				// Returning 0 means the Lua call yields no values.
				return 0;
			}
			else if (count == 2)
			{
				VersionListVO obj = (VersionListVO)ToLua.CheckObject<VersionListVO>(L, 1);
				// luaL_checknumber returns a double and the cast truncates toward zero, so 2.9
				// becomes 2 and -2.9 becomes -2. A non-number raises a Lua error.
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				obj.writeToCacheAfterUpdate(arg0, false);
				return 0;
			}
			else if (count == 3)
			{
				VersionListVO obj = (VersionListVO)ToLua.CheckObject<VersionListVO>(L, 1);
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				// luaL_checkboolean needs an actual Lua boolean at index 3; the value is passed
				// straight through as the second parameter.
				bool arg1 = LuaDLL.luaL_checkboolean(L, 3);
				obj.writeToCacheAfterUpdate(arg0, arg1);
				return 0;
			}
			else
			{
				// Reached for 0 values (no instance at all) or for 4 or more values.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: VersionListVO.writeToCacheAfterUpdate");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int WwriteSoundPkgVersion(System.IntPtr L)
	{
		try
		{
			// Only the instance is allowed: obj:writeSoundPkgVersion() passes 1 value, and an
			// extra argument makes CheckArgsCount raise an error.
			ToLua.CheckArgsCount(L, 1);
			VersionListVO obj = (VersionListVO)ToLua.CheckObject<VersionListVO>(L, 1);
			obj.writeSoundPkgVersion();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int WwritetoCacheAfterUpdate2(System.IntPtr L)
	{
		try
		{
			// Same single-value contract as writeSoundPkgVersion; no defaults are filled in here,
			// unlike the writeToCacheAfterUpdate binding.
			ToLua.CheckArgsCount(L, 1);
			VersionListVO obj = (VersionListVO)ToLua.CheckObject<VersionListVO>(L, 1);
			obj.writeToCacheAfterUpdate2();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int WwritetoCacheAfterUpdate3(System.IntPtr L)
	{
		try
		{
			// writeToCacheAfterUpdate3 likewise takes nothing beyond the instance. Because 0 is
			// returned, nothing about its outcome reaches Lua.
			ToLua.CheckArgsCount(L, 1);
			VersionListVO obj = (VersionListVO)ToLua.CheckObject<VersionListVO>(L, 1);
			obj.writeToCacheAfterUpdate3();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Wcheck_app_version(System.IntPtr L)
	{
		try
		{
			// Two forms are accepted. obj:check_app_version(other) passes false for the flag, and
			// obj:check_app_version(other, true) passes it explicitly. Other counts raise an
			// error.
			int count = LuaDLL.lua_gettop(L);
			
			if (count == 2)
			{
				VersionListVO obj = (VersionListVO)ToLua.CheckObject<VersionListVO>(L, 1);
				// The value at index 2 must itself be a VersionListVO wrapped by ToLua; a plain
				// Lua table fails CheckObject.
				VersionListVO arg0 = (VersionListVO)ToLua.CheckObject<VersionListVO>(L, 2);
				// The false default is fixed in this wrapper, the same way writeToCacheAfterUpdate
				// fills in its defaults.
				bool o = obj.check_app_version(arg0, false);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (count == 3)
			{
				VersionListVO obj = (VersionListVO)ToLua.CheckObject<VersionListVO>(L, 1);
				VersionListVO arg0 = (VersionListVO)ToLua.CheckObject<VersionListVO>(L, 2);
				bool arg1 = LuaDLL.luaL_checkboolean(L, 3);
				// In the three-value form the flag must be a real boolean, since luaL_checkboolean
				// does not convert numbers or strings.
				bool o = obj.check_app_version(arg0, arg1);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: VersionListVO.check_app_version");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LparserJson(System.IntPtr L)
	{
		try
		{
			// Same stack contract as parser: exactly 2 values (instance and string) and one
			// boolean result.
			ToLua.CheckArgsCount(L, 2);
			VersionListVO obj = (VersionListVO)ToLua.CheckObject<VersionListVO>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			bool o = obj.parserJson(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LisOpen(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			VersionListVO obj = (VersionListVO)ToLua.CheckObject<VersionListVO>(L, 1);
			// The number is truncated to int before the call, so obj:isOpen(3.7) asks about 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			bool o = obj.isOpen(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LgetCDN(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			VersionListVO obj = (VersionListVO)ToLua.CheckObject<VersionListVO>(L, 1);
			// The index from Lua is truncated the same way. Its range is not checked in this
			// wrapper, so out-of-range handling is up to getCDN.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			string o = obj.getCDN(arg0);
			// The C# string result is pushed with lua_pushstring as the single return value.
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_cachexml(System.IntPtr L)
	{
		// o is declared before the try so the catch can pass whatever was read to toluaL_exception
		// together with the property-specific message. If index 1 held nil, o is still null there.
		object o = null;
		
		try
		{
			// Properties use ToObject and a plain cast instead of CheckObject. A nil receiver
			// gives null, the field read then throws NullReferenceException, and the catch reports
			// it with the message below. A receiver of another type throws InvalidCastException at
			// the cast.
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.cachexml;
			LuaDLL.lua_pushstring(L, ret);
			// Every getter pushes exactly one value and returns 1.
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index cachexml on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_PC(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// The field is read at call time and nothing is cached in the wrapper, so Lua sees any
			// change made on the C# side since the last read.
			string ret = obj.PC;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// The message names the property, so a Lua error points at the field whose access
			// failed.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PC on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_OPR(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.OPR;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OPR on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_SSF(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.SSF;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SSF on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_INNER(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.INNER;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index INNER on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_PRODUCTCODE(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.PRODUCTCODE;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PRODUCTCODE on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_PRODUCTID(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.PRODUCTID;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PRODUCTID on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_PLUGIN(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.PLUGIN;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PLUGIN on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_RESVERSION(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.RESVERSION;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RESVERSION on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_CLIENTCONF(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.CLIENTCONF;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CLIENTCONF on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_clientConf_a(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string[] ret = obj.clientConf_a;
			// The string[] is handed to ToLua.Push as one value, which decides how an array is
			// represented in Lua; no per-element lua_pushstring happens here.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index clientConf_a on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_res_v(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			int ret = obj.res_v;
			// int fields go through lua_pushinteger, so the script receives a number equal to the
			// stored int.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index res_v on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_myv(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			int ret = obj.myv;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index myv on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_forceLog(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			bool ret = obj.forceLog;
			// bool fields are pushed as Lua booleans, so scripts can test them directly, as in if
			// obj.forceLog then, without comparing to a number or string.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index forceLog on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_sound_version(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.sound_version;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index sound_version on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_pkgCrc(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.pkgCrc;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index pkgCrc on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_pkgSize(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// pkgSize is a string field, so a size arrives in Lua as text. Arithmetic on it relies
			// on Lua's string-to-number coercion: "1024" + 0 gives 1024.
			string ret = obj.pkgSize;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index pkgSize on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_img_upload_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.img_upload_url;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index img_upload_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_img_download_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.img_download_url;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index img_download_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_app_version(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.app_version;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index app_version on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_res_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.res_url;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index res_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_cache_res_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.cache_res_url;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index cache_res_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_update_type(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.update_type;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index update_type on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_gam_server_list(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.gam_server_list;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index gam_server_list on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_bulletin_date(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.bulletin_date;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bulletin_date on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_version_bulletin(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.version_bulletin;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index version_bulletin on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_server_list_version(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.server_list_version;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index server_list_version on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_domain_proxy(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.domain_proxy;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index domain_proxy on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_res_version(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// Reads the string res_version; the int res_v has its own getter and is not consulted.
			string ret = obj.res_version;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index res_version on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_domain_dyn_conf(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.domain_dyn_conf;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index domain_dyn_conf on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_review_status(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.review_status;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index review_status on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_pre_status(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.pre_status;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index pre_status on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_func_open(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.func_open;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index func_open on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_app_download_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.app_download_url;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index app_download_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_cdns(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string[] ret = obj.cdns;
			// Mirrors the clientConf_a getter: the whole string[] goes out as a single value
			// instead of as separate entries.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index cdns on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_logRec(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			int ret = obj.logRec;
			// logRec is one of the four int properties and is pushed with lua_pushinteger, like
			// res_v.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index logRec on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_domain_gam(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.domain_gam;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index domain_gam on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_crash_domain(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.crash_domain;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index crash_domain on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_enable_pay(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// enable_pay is a string field, so Lua receives text. Any non-nil string is truthy in
			// Lua, including "0" and "false", so a plain if test on it does not check its content.
			string ret = obj.enable_pay;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index enable_pay on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_tickling_state(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.tickling_state;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tickling_state on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_share_state(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.share_state;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index share_state on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_app_comment_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.app_comment_url;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index app_comment_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_setCDN_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.setCDN_url;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index setCDN_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_open_https(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// open_https is also a string, so the same truthiness rule applies: a script must
			// compare its content rather than test it directly.
			string ret = obj.open_https;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index open_https on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_review_open_state(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.review_open_state;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index review_open_state on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_serverlist_group(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.serverlist_group;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index serverlist_group on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_server_list_sid(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.server_list_sid;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index server_list_sid on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_voice_upload_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.voice_upload_url;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index voice_upload_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_gvoice_state(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.gvoice_state;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index gvoice_state on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_voice_state(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.voice_state;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index voice_state on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_domain_login_record(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.domain_login_record;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index domain_login_record on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_soundPKG_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.soundPKG_url;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index soundPKG_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_soundPKG_v(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.soundPKG_v;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index soundPKG_v on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_server_list_sid_3(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// server_list_sid, server_list_sid_3 and server_list_sid_5 are three independent
			// fields with their own getters; reading one never consults the others.
			string ret = obj.server_list_sid_3;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index server_list_sid_3 on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_server_list_sid_5(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.server_list_sid_5;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index server_list_sid_5 on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_domain_login_record_3(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.domain_login_record_3;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index domain_login_record_3 on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_domain_login_record_5(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.domain_login_record_5;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index domain_login_record_5 on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_area_tip_type(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.area_tip_type;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index area_tip_type on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_toolbar_type(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			int ret = obj.toolbar_type;
			// toolbar_type is an int while area_tip_type beside it is a string. A script must
			// compare it with a number, because in Lua obj.toolbar_type == "1" is false even when
			// the field holds 1.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index toolbar_type on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_report_fullcollect(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.report_fullcollect;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index report_fullcollect on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_report_patch(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.report_patch;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index report_patch on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_report_start(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.report_start;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index report_start on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_shareVideoUrl(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.shareVideoUrl;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index shareVideoUrl on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_new_lua_loader(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			bool ret = obj.new_lua_loader;
			// new_lua_loader is the second bool property after forceLog and is pushed as a Lua
			// boolean the same way.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index new_lua_loader on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_log_upload_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string ret = obj.log_upload_url;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index log_upload_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_APPVERSION(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// Reads APPVERSION only; app_version is a separate field with its own getter.
			string ret = obj.APPVERSION;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index APPVERSION on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_cachexml(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			// Setters get the instance at index 1 and the assigned value at index 2. The receiver
			// goes through the same ToObject-and-cast path as the getters, so a nil receiver fails
			// on the assignment and is reported by the catch.
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// CheckString raises a Lua error when the assigned value cannot be read as a string.
			string arg0 = ToLua.CheckString(L, 2);
			// Only this field is assigned; the wrapper makes no further VersionListVO call, so
			// nothing else on obj is updated by a property write.
			obj.cachexml = arg0;
			// Setters push nothing and return 0, so a Lua assignment produces no values.
			return 0;
		}
		catch(Exception e)
		{
			// Reads and writes of a property share the same error text, so the message alone does
			// not show which direction failed.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index cachexml on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_PC(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.PC = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PC on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_OPR(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.OPR = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OPR on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_SSF(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.SSF = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SSF on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_INNER(IntPtr L)
	{
		object o = null;
		
		try
		{
			// Same receiver handling as the INNER getter, also written with the short IntPtr name.
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.INNER = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index INNER on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_PRODUCTCODE(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.PRODUCTCODE = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PRODUCTCODE on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_PRODUCTID(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.PRODUCTID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PRODUCTID on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_PLUGIN(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.PLUGIN = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PLUGIN on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_RESVERSION(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.RESVERSION = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RESVERSION on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_CLIENTCONF(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.CLIENTCONF = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CLIENTCONF on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_clientConf_a(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// CheckStringArray turns the Lua value at index 2 into a string[] or raises an error.
			// The resulting array then replaces the field as a whole rather than being merged
			// element by element.
			string[] arg0 = ToLua.CheckStringArray(L, 2);
			obj.clientConf_a = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index clientConf_a on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_res_v(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// The number is truncated to int, so obj.res_v = 10.9 stores 10.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.res_v = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index res_v on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_myv(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.myv = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index myv on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_forceLog(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// luaL_checkboolean needs a real boolean, so assigning 1 or "true" from Lua raises an
			// error instead of being converted.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.forceLog = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index forceLog on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_sound_version(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.sound_version = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index sound_version on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_pkgCrc(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.pkgCrc = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index pkgCrc on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_pkgSize(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			// pkgSize is stored as text even though it names a size; no numeric check is made on
			// what Lua assigns.
			obj.pkgSize = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index pkgSize on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_img_upload_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.img_upload_url = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index img_upload_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_img_download_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.img_download_url = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index img_download_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_app_version(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.app_version = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index app_version on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_res_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.res_url = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index res_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_cache_res_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.cache_res_url = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index cache_res_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_update_type(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			// Whatever string Lua supplies is stored; this wrapper does not limit update_type to
			// any set of allowed values.
			obj.update_type = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index update_type on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_gam_server_list(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.gam_server_list = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index gam_server_list on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_bulletin_date(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.bulletin_date = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bulletin_date on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_version_bulletin(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.version_bulletin = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index version_bulletin on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_server_list_version(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.server_list_version = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index server_list_version on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_domain_proxy(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.domain_proxy = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index domain_proxy on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_res_version(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// Writing res_version leaves the int res_v unchanged, and the same holds the other way
			// round.
			string arg0 = ToLua.CheckString(L, 2);
			obj.res_version = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index res_version on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_domain_dyn_conf(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.domain_dyn_conf = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index domain_dyn_conf on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_review_status(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.review_status = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index review_status on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_pre_status(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.pre_status = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index pre_status on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_func_open(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.func_open = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index func_open on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_app_download_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.app_download_url = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index app_download_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_cdns(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// Works the same way as the clientConf_a setter: the converted array replaces cdns
			// whole.
			string[] arg0 = ToLua.CheckStringArray(L, 2);
			obj.cdns = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index cdns on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_logRec(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// The cast truncates toward zero, so obj.logRec = -1.5 stores -1.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.logRec = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index logRec on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_domain_gam(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.domain_gam = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index domain_gam on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_crash_domain(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.crash_domain = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index crash_domain on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_enable_pay(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// enable_pay takes a string, so assigning the Lua boolean true fails CheckString
			// rather than storing "true".
			string arg0 = ToLua.CheckString(L, 2);
			obj.enable_pay = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index enable_pay on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_tickling_state(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.tickling_state = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tickling_state on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_share_state(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.share_state = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index share_state on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_app_comment_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.app_comment_url = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index app_comment_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_setCDN_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.setCDN_url = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index setCDN_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_open_https(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.open_https = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index open_https on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_review_open_state(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.review_open_state = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index review_open_state on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_serverlist_group(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.serverlist_group = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index serverlist_group on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_server_list_sid(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.server_list_sid = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index server_list_sid on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_voice_upload_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.voice_upload_url = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index voice_upload_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_gvoice_state(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			// gvoice_state and voice_state are separate string fields; this write leaves
			// voice_state unchanged.
			obj.gvoice_state = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index gvoice_state on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_voice_state(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.voice_state = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index voice_state on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_domain_login_record(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.domain_login_record = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index domain_login_record on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_soundPKG_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.soundPKG_url = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index soundPKG_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_soundPKG_v(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			// Writes only soundPKG_v. sound_version is a separate field, and writeSoundPkgVersion
			// is a separate method call that a property write does not trigger.
			obj.soundPKG_v = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index soundPKG_v on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_server_list_sid_3(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.server_list_sid_3 = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index server_list_sid_3 on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_server_list_sid_5(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			// Each numbered server-list field is written independently, so setting
			// server_list_sid_5 leaves server_list_sid and server_list_sid_3 unchanged.
			obj.server_list_sid_5 = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index server_list_sid_5 on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_domain_login_record_3(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.domain_login_record_3 = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index domain_login_record_3 on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_domain_login_record_5(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			// domain_login_record, domain_login_record_3 and domain_login_record_5 follow the same
			// pattern: one setter per field, with no shared state between them.
			obj.domain_login_record_5 = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index domain_login_record_5 on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_area_tip_type(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.area_tip_type = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index area_tip_type on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_toolbar_type(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// Stored as int after truncation, so obj.toolbar_type = 2.5 stores 2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.toolbar_type = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index toolbar_type on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_report_fullcollect(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.report_fullcollect = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index report_fullcollect on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_report_patch(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.report_patch = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index report_patch on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_report_start(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.report_start = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index report_start on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_shareVideoUrl(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.shareVideoUrl = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index shareVideoUrl on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_new_lua_loader(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// Like forceLog, this needs a real Lua boolean, and a number or string raises an
			// error.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.new_lua_loader = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index new_lua_loader on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_log_upload_url(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// Follows the common string-setter pattern: read the receiver, check the string at
			// index 2, assign it, return 0.
			string arg0 = ToLua.CheckString(L, 2);
			obj.log_upload_url = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index log_upload_url on a nil value");
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_APPVERSION(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			VersionListVO obj = (VersionListVO)o;
			// Writing APPVERSION leaves app_version untouched, since the two are independent
			// fields.
			string arg0 = ToLua.CheckString(L, 2);
			obj.APPVERSION = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// As in every other callback, a failure here becomes a Lua error with this property's
			// message instead of a managed exception crossing into native Lua.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index APPVERSION on a nil value");
		}
	}
}
