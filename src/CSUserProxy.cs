/*
 * Wraps an integer handle that names a table on the Lua side, and reaches that table only through
 * SandyCallLuaTool calls into LuaDataProxy functions: getTableAttri reads a field, setTableAttri
 * writes one, callTableFun calls a method, and callTableFunRet calls one for a result. Each call
 * passes the handle first, then the field or method name and any arguments, and the scene string
 * last. Subclasses use the protected accessors after setUser has stored a positive handle. Most
 * accessors check the handle first and return a fixed value instead of calling Lua when it is not
 * positive.
 */
using UnityEngine;

using LuaInterface;

public class CSUserProxy:DisposeData
{

	//作用页面
	public string scene;


	/// <summary>
	/// Handle of the Lua table; zero or a negative value means no table is bound.
	/// </summary>
	protected int user;

	public CSUserProxy ()
	{
		
	}

	public int getUser ()
	{
		
		return user;
	}


	/// <summary>
	/// Passing the current value again returns early, so the bound table is not released. Otherwise
	/// the old handle is released first: with user 5, setUser(7) sends releasePID for 5 and then
	/// stores 7. A value of 0 or less is still stored after the error is logged, so later guarded
	/// calls do nothing.
	/// </summary>
	public void setUser (int tb)
	{
		if (tb == user)
			return;
		disposeUser();
		user = tb;
		if (tb <= 0) {
			SandyDebug.LogError ("user proxyid is 0");
		}

	}


	public bool checkUser ()
	{
		if (user <= 0) {
			return false;
		} 

		return true;
	}


	/// <summary>
	/// callFun skips the Lua call when the handle is not positive, so releasing an unset proxy only
	/// resets the field to 0.
	/// </summary>
	public void disposeUser ()
	{


		callFun ("releasePID");
		user = 0;
	}


	protected bool getBool (string n)
	{
		return SandyCallLuaTool.callLuaReBool ("LuaDataProxy.getTableAttri", user, n, scene);
	}

	/// <summary>
	/// Turns the string returned by Lua into a vector with SandyMathUtils.strtoVector3, and makes
	/// the call without checking the handle.
	/// </summary>
	protected Vector3 getVector3(string n){
		
		string v = SandyCallLuaTool.callLuaReStr ("LuaDataProxy.getTableAttri", user, n, scene);
		return SandyMathUtils.strtoVector3 (v);
	}

	protected string getstr (string n)
	{
		if (!checkUser ())
			return "";

		return SandyCallLuaTool.callLuaReStr ("LuaDataProxy.getTableAttri", user, n, scene);
	}

	/// <summary>
	/// Returns -100 when no handle is bound, so callers cannot tell that case apart from a Lua
	/// result of -100.
	/// </summary>
	protected int getInt (string n)
	{
		if (!checkUser ())
			return -100;

		return SandyCallLuaTool.callLuaReInt ("LuaDataProxy.getTableAttri", user, n, scene);
	}

	protected float getFloat (string n)
	{
		if (!checkUser ())
			return 0f;

		return SandyCallLuaTool.callLuaReFloat ("LuaDataProxy.getTableAttri", user, n, scene);
	}

	protected string callFunReStr (string n)
	{
		if (!checkUser ())
			return "";
		return SandyCallLuaTool.callLuaReStr ("LuaDataProxy.callTableFunRet", user, n, scene);
	}

	protected string callFunReStr (string n, int n2)
	{
		if (!checkUser ())
			return "";
		return SandyCallLuaTool.callLuaReStr ("LuaDataProxy.callTableFunRet", user, n, n2, scene);
	}

	protected int callFunReInt (string n)
	{
		if (!checkUser ())
			return -100;
		return SandyCallLuaTool.callLuaReInt ("LuaDataProxy.callTableFunRet", user, n, scene);
	}

	protected long callFunReLong(string n){
		if (!checkUser ())
			return -100;
		return SandyCallLuaTool.callLuaReLong ("LuaDataProxy.callTableFunRet", user, n, scene);
	}

	protected int callFunReInt (string n, string s)
	{
		if (!checkUser ())
			return -100;
		return SandyCallLuaTool.callLuaReInt ("LuaDataProxy.callTableFunRet", user, n, s, scene);
	}

	protected float callFunReFloat (string n)
	{
		if (!checkUser ())
			return 0f;
		return SandyCallLuaTool.callLuaReFloat ("LuaDataProxy.callTableFunRet", user, n, scene);
	}

	protected float callFunReFloat (string n, float f)
	{
		if (!checkUser ())
			return 0f;
		return SandyCallLuaTool.callLuaReFloat ("LuaDataProxy.callTableFunRet", user, n, f, scene);
	}

	protected bool callFunReBool (string n)
	{
		return SandyCallLuaTool.callLuaReBool ("LuaDataProxy.callTableFunRet", user, n, scene);
	}


	protected void setstr (string n, string s)
	{
		if (!checkUser ())
			return;

		SandyCallLuaTool.callLua ("LuaDataProxy.setTableAttri", user, n, s, scene);
	}

	protected void setfloat (string n, float s)
	{
		if (!checkUser ())
			return;
		SandyCallLuaTool.callLua ("LuaDataProxy.setTableAttri", user, n, s, scene);
	}

	protected void setint (string n, int s)
	{
		if (!checkUser ())
			return;
		SandyCallLuaTool.callLua ("LuaDataProxy.setTableAttri", user, n, s, scene);
	}

	protected void setbool (string n, bool s)
	{
		if (!checkUser ())
			return;
		SandyCallLuaTool.callLua ("LuaDataProxy.setTableAttri", user, n, s, scene);
	}

	protected void callFun (string s, int args)
	{
		if (!checkUser ())
			return;
		SandyCallLuaTool.callLua ("LuaDataProxy.callTableFun", user, s, args, scene);
	}

	protected void callFun (string s, string args)
	{
		if (!checkUser ())
			return;
		SandyCallLuaTool.callLua ("LuaDataProxy.callTableFun", user, s, args, scene);
	}

	protected void callFun (string s, bool args)
	{
		if (!checkUser ())
			return;
		SandyCallLuaTool.callLua ("LuaDataProxy.callTableFun", user, s, args, scene);
	}

	protected void callFun (string s, float args)
	{
		if (!checkUser ())
			return;
		SandyCallLuaTool.callLua ("LuaDataProxy.callTableFun", user, s, args, scene);
	}

	protected void callFun (string s, int n, bool args)
	{
		if (!checkUser ())
			return;
		SandyCallLuaTool.callLua ("LuaDataProxy.callTableFun", user, s, n, args, scene);
	}

	protected void callFun (string s, string n, bool args)
	{
		if (!checkUser ())
			return;
		SandyCallLuaTool.callLua ("LuaDataProxy.callTableFun", user, s, n, args, scene);
	}

	protected void callFun (string s, string n, string args)
	{
		if (!checkUser ())
			return;
		SandyCallLuaTool.callLua ("LuaDataProxy.callTableFun", user, s, n, args, scene);
	}

	protected void callFun (string s, string n, string args, string args2)
	{
		if (!checkUser ())
			return;
		SandyCallLuaTool.callLua ("LuaDataProxy.callTableFun", user, s, n, args, args2, scene);
	}

	protected void callFun (string s)
	{
		if (!checkUser ())
			return;
		SandyCallLuaTool.callLua ("LuaDataProxy.callTableFun", user, s, scene);
	}

	protected void callFun (string s, int n, string sign)
	{
		if (!checkUser ())
			return;
		SandyCallLuaTool.callLua ("LuaDataProxy.callTableFun", user, s, n, sign, scene);
	}

}
