/*
 * Makes the static file, directory and process helpers of SandyIO callable from Lua scripts
 * through ToLua. Register builds a Lua class table, and each entry points at one private callback
 * here. Each callback reads its arguments from the Lua stack, calls the matching SandyIO member,
 * pushes any result back and returns how many values it pushed. Several callbacks pick an overload
 * by argument count and fill in defaults for omitted trailing booleans. Every callback catches
 * exceptions and hands them to toluaL_exception, and two static SandyIO fields are exposed to Lua
 * as get/set variable pairs.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using System.Collections;
using System.Diagnostics;

public class SandyIOWrap
{
	/// <summary>
	/// Must run against a LuaState before scripts use SandyIO. BeginClass opens the class table
	/// that every following RegFunction and RegVar writes into, and EndClass closes it, so any new
	/// entry has to sit between those two calls.
	/// </summary>
	public static void Register(LuaState L)
	{
		// SandyIO is registered with object as its base type.
		L.BeginClass(typeof(SandyIO), typeof(object), null);
		L.RegFunction("readFileByte", new LuaCSFunction(SandyIOWrap.readFileByte));
		L.RegFunction("writePng", new LuaCSFunction(SandyIOWrap.writePng));
		L.RegFunction("exitFile", new LuaCSFunction(SandyIOWrap.exitFile));
		L.RegFunction("exitFile2", new LuaCSFunction(SandyIOWrap.exitFile2));
		L.RegFunction("exitDir", new LuaCSFunction(SandyIOWrap.exitDir));
		L.RegFunction("CreateFile", new LuaCSFunction(SandyIOWrap.CreateFile));
		L.RegFunction("getFileSize", new LuaCSFunction(SandyIOWrap.getFileSize));
		L.RegFunction("getFileSizeByK", new LuaCSFunction(SandyIOWrap.getFileSizeByK));
		L.RegFunction("CreateFileByByte", new LuaCSFunction(SandyIOWrap.CreateFileByByte));
		L.RegFunction("LoadFile", new LuaCSFunction(SandyIOWrap.LoadFile));
		L.RegFunction("DeleteFile", new LuaCSFunction(SandyIOWrap.DeleteFile));
		L.RegFunction("DeleteDir", new LuaCSFunction(SandyIOWrap.DeleteDir));
		L.RegFunction("openFole", new LuaCSFunction(SandyIOWrap.openFole));
		L.RegFunction("createDirectory", new LuaCSFunction(SandyIOWrap.createDirectory));
		L.RegFunction("getAllFile", new LuaCSFunction(SandyIOWrap.getAllFile));
		L.RegFunction("getAllDirectory", new LuaCSFunction(SandyIOWrap.getAllDirectory));
		L.RegFunction("getDesktopPath", new LuaCSFunction(SandyIOWrap.getDesktopPath));
		L.RegFunction("copyFile", new LuaCSFunction(SandyIOWrap.copyFile));
		L.RegFunction("CopyDirectory", new LuaCSFunction(SandyIOWrap.CopyDirectory));
		L.RegFunction("writeLines", new LuaCSFunction(SandyIOWrap.writeLines));
		L.RegFunction("changeDictName", new LuaCSFunction(SandyIOWrap.changeDictName));
		L.RegFunction("runCmd", new LuaCSFunction(SandyIOWrap.runCmd));
		L.RegFunction("runShell", new LuaCSFunction(SandyIOWrap.runShell));
		L.RegFunction("runCmdTortoiseSvn", new LuaCSFunction(SandyIOWrap.runCmdTortoiseSvn));
		L.RegFunction("writeSyncFile", new LuaCSFunction(SandyIOWrap.writeSyncFile));
		L.RegFunction("writeFile", new LuaCSFunction(SandyIOWrap.writeFile));
		L.RegFunction("readFile", new LuaCSFunction(SandyIOWrap.readFile));
		L.RegFunction("openfile", new LuaCSFunction(SandyIOWrap.openfile));
		L.RegFunction("getFileCRC", new LuaCSFunction(SandyIOWrap.getFileCRC));
		// Lua constructs an instance with SandyIO.New(), so the name Lua sees differs from the C#
		// callback name.
		L.RegFunction("New", new LuaCSFunction(SandyIOWrap._CreateSandyIO));
		// Makes Lua's tostring on a SandyIO value go through ToLua's shared conversion.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter. Lua reads and assignments of these names
		// therefore reach the static SandyIO fields directly.
		L.RegVar("flag1", new LuaCSFunction(SandyIOWrap.get_flag1), new LuaCSFunction(SandyIOWrap.set_flag1));
		L.RegVar("allFile_a", new LuaCSFunction(SandyIOWrap.get_allFile_a), new LuaCSFunction(SandyIOWrap.set_allFile_a));
		L.EndClass();
	}

	/// <summary>
	/// Constructor callback that accepts only a zero-argument call. For example, SandyIO.New()
	/// pushes one new instance and returns 1, while SandyIO.New(x) takes the luaL_throw branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateSandyIO(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				SandyIO a = new SandyIO();
				ToLua.PushObject(L, a);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SandyIO.New");
			}
		}
		catch (Exception e)
		{
			// The exception is converted here so that it does not unwind into the native Lua
			// caller, which reaches this method as a MonoPInvokeCallback.
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Requires exactly one string path and returns the file's bytes as a single value pushed with
	/// ToLua.Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int readFileByte(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string path = ToLua.CheckString(L, 1);
			byte[] array = SandyIO.readFileByte(path);
			ToLua.Push(L, array);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Takes two strings, the source name first and then the new name, and returns 0 because
	/// nothing is pushed back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int writePng(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string sourceName = ToLua.CheckString(L, 1);
			string newName = ToLua.CheckString(L, 2);
			SandyIO.writePng(sourceName, newName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// exitFile, exitFile2 and exitDir share one shape: one path string comes in, and SandyIO's
	/// bool result is pushed as a Lua boolean, giving one return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int exitFile(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string path = ToLua.CheckString(L, 1);
			bool flag = SandyIO.exitFile(path);
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int exitFile2(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string path = ToLua.CheckString(L, 1);
			bool flag = SandyIO.exitFile2(path);
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int exitDir(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string path = ToLua.CheckString(L, 1);
			bool flag = SandyIO.exitDir(path);
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Picks an overload by argument count. (path, value) passes false for both booleans, (path,
	/// value, isByteArray) passes false for the fourth, and four arguments pass straight through.
	/// Any other count, such as 0 or 5, reaches luaL_throw.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateFile(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				string path = ToLua.CheckString(L, 1);
				string value = ToLua.CheckString(L, 2);
				SandyIO.CreateFile(path, value, false, false);
				result = 0;
			}
			else if (num == 3)
			{
				string path2 = ToLua.CheckString(L, 1);
				string value2 = ToLua.CheckString(L, 2);
				bool isByteArray = LuaDLL.luaL_checkboolean(L, 3);
				SandyIO.CreateFile(path2, value2, isByteArray, false);
				result = 0;
			}
			else if (num == 4)
			{
				string path3 = ToLua.CheckString(L, 1);
				string value3 = ToLua.CheckString(L, 2);
				bool isByteArray2 = LuaDLL.luaL_checkboolean(L, 3);
				bool option = LuaDLL.luaL_checkboolean(L, 4);
				SandyIO.CreateFile(path3, value3, isByteArray2, option);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: SandyIO.CreateFile");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// The size is pushed with tolua_pushint64 so the full long range reaches Lua, unlike
	/// getFileSizeByK, which returns an int through lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getFileSize(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string path = ToLua.CheckString(L, 1);
			long fileSize = SandyIO.getFileSize(path);
			LuaDLL.tolua_pushint64(L, fileSize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getFileSizeByK(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string path = ToLua.CheckString(L, 1);
			int fileSizeByK = SandyIO.getFileSizeByK(path);
			LuaDLL.lua_pushinteger(L, fileSizeByK);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Argument 2 is read through CheckByteBuffer into a byte array, and that array and the path
	/// are passed to SandyIO.CreateFileByByte.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateFileByByte(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string path = ToLua.CheckString(L, 1);
			byte[] buffer = ToLua.CheckByteBuffer(L, 2);
			SandyIO.CreateFileByByte(path, buffer);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// LoadFile and the later readFile both take one path and push SandyIO's string result as a Lua
	/// string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadFile(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string path = ToLua.CheckString(L, 1);
			string value = SandyIO.LoadFile(path);
			LuaDLL.lua_pushstring(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Hands SandyIO.DeleteFile's bool back to Lua as one boolean value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DeleteFile(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string path = ToLua.CheckString(L, 1);
			bool flag = SandyIO.DeleteFile(path);
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// With one argument it calls DeleteDir(path, false). A second argument supplies isSeaching as
	/// a boolean, and any other count reaches luaL_throw.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DeleteDir(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				string path = ToLua.CheckString(L, 1);
				SandyIO.DeleteDir(path, false);
				result = 0;
			}
			else if (num == 2)
			{
				string path2 = ToLua.CheckString(L, 1);
				bool isSeaching = LuaDLL.luaL_checkboolean(L, 2);
				SandyIO.DeleteDir(path2, isSeaching);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: SandyIO.DeleteDir");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Passes the single string straight to SandyIO.openFole and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int openFole(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string obj = ToLua.CheckString(L, 1);
			SandyIO.openFole(obj);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int createDirectory(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string path = ToLua.CheckString(L, 1);
			SandyIO.createDirectory(path);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// There is no fixed count check: argument 1 is the path, and every later argument goes into
	/// the params array. For getAllFile(dir, "a", "b"), num is 3, so ToParamsObject reads 2 values
	/// starting at position 2. With only a path, num - 1 is 0 and the array is empty.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getAllFile(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			string path = ToLua.CheckString(L, 1);
			object[] parameters = ToLua.ToParamsObject(L, 2, num - 1);
			ArrayList allFile = SandyIO.getAllFile(path, parameters);
			// The ArrayList is pushed as a C# object reference rather than copied into a Lua
			// table.
			ToLua.PushObject(L, allFile);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Handles the result the same way as getAllFile, but takes exactly one path argument and no
	/// extra parameters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getAllDirectory(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string path = ToLua.CheckString(L, 1);
			ArrayList allDirectory = SandyIO.getAllDirectory(path);
			ToLua.PushObject(L, allDirectory);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Takes no arguments, and CheckArgsCount(L, 0) rejects a call that passes any.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getDesktopPath(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			string desktopPath = SandyIO.getDesktopPath();
			LuaDLL.lua_pushstring(L, desktopPath);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int copyFile(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string sourcePath = ToLua.CheckString(L, 1);
			string desPath = ToLua.CheckString(L, 2);
			SandyIO.copyFile(sourcePath, desPath);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// (src, dst) passes false for isOverwrite and true for the last flag. (src, dst, isOverwrite)
	/// also keeps that last flag true, a fourth argument sets it explicitly, and other counts go to
	/// luaL_throw. The omitted last flag defaults to true here, whereas CreateFile's defaults to
	/// false.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CopyDirectory(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				string sourcePath = ToLua.CheckString(L, 1);
				string desPath = ToLua.CheckString(L, 2);
				SandyIO.CopyDirectory(sourcePath, desPath, false, true);
				result = 0;
			}
			else if (num == 3)
			{
				string sourcePath2 = ToLua.CheckString(L, 1);
				string desPath2 = ToLua.CheckString(L, 2);
				bool isOverwrite = LuaDLL.luaL_checkboolean(L, 3);
				SandyIO.CopyDirectory(sourcePath2, desPath2, isOverwrite, true);
				result = 0;
			}
			else if (num == 4)
			{
				string sourcePath3 = ToLua.CheckString(L, 1);
				string desPath3 = ToLua.CheckString(L, 2);
				bool isOverwrite2 = LuaDLL.luaL_checkboolean(L, 3);
				bool option = LuaDLL.luaL_checkboolean(L, 4);
				SandyIO.CopyDirectory(sourcePath3, desPath3, isOverwrite2, option);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: SandyIO.CopyDirectory");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Argument 1 must already be a List&lt;string&gt; object on the Lua side, because CheckObject
	/// checks it against that type. Argument 2 is the target path.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int writeLines(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			List<string> lst = (List<string>)ToLua.CheckObject(L, 1, typeof(List<string>));
			string newPath = ToLua.CheckString(L, 2);
			SandyIO.writeLines(lst, newPath);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int changeDictName(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string path = ToLua.CheckString(L, 1);
			string displayName = ToLua.CheckString(L, 2);
			SandyIO.changeDictName(path, displayName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// With one argument, logov defaults to false, and with two it is read as a boolean. The
	/// Process that SandyIO.runCmd returns is pushed as an object so Lua can keep a handle to it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int runCmd(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				string cmd = ToLua.CheckString(L, 1);
				Process obj = SandyIO.runCmd(cmd, false);
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else if (num == 2)
			{
				string cmd2 = ToLua.CheckString(L, 1);
				bool logov = LuaDLL.luaL_checkboolean(L, 2);
				Process obj2 = SandyIO.runCmd(cmd2, logov);
				ToLua.PushObject(L, obj2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: SandyIO.runCmd");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Unlike runCmd, this pushes nothing back and returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int runShell(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string cmd = ToLua.CheckString(L, 1);
			SandyIO.runShell(cmd);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Takes one command string and pushes the returned Process back in the same way runCmd does.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int runCmdTortoiseSvn(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string cmd = ToLua.CheckString(L, 1);
			Process obj = SandyIO.runCmdTortoiseSvn(cmd);
			ToLua.PushObject(L, obj);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// writeSyncFile and writeFile both take (path, content) strings and push nothing. They differ
	/// only in which SandyIO method they call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int writeSyncFile(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string path = ToLua.CheckString(L, 1);
			string content = ToLua.CheckString(L, 2);
			SandyIO.writeSyncFile(path, content);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int writeFile(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string path = ToLua.CheckString(L, 1);
			string content = ToLua.CheckString(L, 2);
			SandyIO.writeFile(path, content);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int readFile(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string path = ToLua.CheckString(L, 1);
			string value = SandyIO.readFile(path);
			LuaDLL.lua_pushstring(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// The string argument is passed on to SandyIO.openfile, and nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int openfile(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string empty = ToLua.CheckString(L, 1);
			SandyIO.openfile(empty);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Pushes the string that SandyIO.getFileCRC returns for fileName.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getFileCRC(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string fileName = ToLua.CheckString(L, 1);
			string fileCRC = SandyIO.getFileCRC(fileName);
			LuaDLL.lua_pushstring(L, fileCRC);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Getter for flag1: it reads nothing from the stack and pushes the current static value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_flag1(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushboolean(L, SandyIO.flag1);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_allFile_a(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, SandyIO.allFile_a);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Setter that does not read position 1. The assigned value is checked as a boolean at position
	/// 2 and stored in the static field, where every later get_flag1 call sees it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_flag1(IntPtr L)
	{
		int result;
		try
		{
			bool flag = LuaDLL.luaL_checkboolean(L, 2);
			SandyIO.flag1 = flag;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Setter for allFile_a: the value at position 2 must be an ArrayList, and it replaces the
	/// static reference, so later get_allFile_a calls push that same list object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_allFile_a(IntPtr L)
	{
		int result;
		try
		{
			ArrayList allFile_a = (ArrayList)ToLua.CheckObject<ArrayList>(L, 2);
			SandyIO.allFile_a = allFile_a;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
}
