/*
 * Exposes SandySocketSendDataProxy to Lua through the ToLua binding layer. Register builds a Lua
 * class table that inherits from DisposeData, binds each Lua-visible method name to a static
 * callback, and binds each field name to a getter and setter pair. Every callback receives the Lua
 * state as an IntPtr, reads and checks its arguments from stack slots, calls the matching C#
 * member, pushes any result, and returns how many values it pushed. Any exception is turned into a
 * Lua error inside the callback, so it never unwinds through the native Lua frames. The accessors
 * for socket_total, needCompress and logEnabled read or write static fields, so one change is seen
 * by every proxy.
 */
using System;
using LuaInterface;

public class SandySocketSendDataProxyWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass opens the class table and sets DisposeData as its Lua-side base. Each
		// RegFunction and RegVar call after it attaches to that open table until EndClass closes
		// it, so all registrations must stay between these two calls.
		L.BeginClass(typeof(SandySocketSendDataProxy), typeof(DisposeData), null);
		L.RegFunction("createIndex", new LuaCSFunction(SandySocketSendDataProxyWrap.createIndex));
		L.RegFunction("Dispose", new LuaCSFunction(SandySocketSendDataProxyWrap.Dispose));
		L.RegFunction("clear", new LuaCSFunction(SandySocketSendDataProxyWrap.clear));
		L.RegFunction("getHead", new LuaCSFunction(SandySocketSendDataProxyWrap.getHead));
		L.RegFunction("addShortData", new LuaCSFunction(SandySocketSendDataProxyWrap.addShortData));
		L.RegFunction("addFloatData", new LuaCSFunction(SandySocketSendDataProxyWrap.addFloatData));
		L.RegFunction("addStringData", new LuaCSFunction(SandySocketSendDataProxyWrap.addStringData));
		L.RegFunction("addMsgHead", new LuaCSFunction(SandySocketSendDataProxyWrap.addMsgHead));
		L.RegFunction("addLongData", new LuaCSFunction(SandySocketSendDataProxyWrap.addLongData));
		L.RegFunction("addByteArray", new LuaCSFunction(SandySocketSendDataProxyWrap.addByteArray));
		L.RegFunction("addIntData", new LuaCSFunction(SandySocketSendDataProxyWrap.addIntData));
		L.RegFunction("addByteData", new LuaCSFunction(SandySocketSendDataProxyWrap.addByteData));
		L.RegFunction("createSendByteArray", new LuaCSFunction(SandySocketSendDataProxyWrap.createSendByteArray));
		// Lua builds instances by calling New, which maps to the constructor callback. __tostring
		// lets Lua's tostring() print the wrapped object through ToLua's shared helper.
		L.RegFunction("New", new LuaCSFunction(SandySocketSendDataProxyWrap._CreateSandySocketSendDataProxy));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar links a field name to a getter and a setter. A Lua read of proxy.socket_total
		// calls the getter, and an assignment calls the setter.
		L.RegVar("socket_total", new LuaCSFunction(SandySocketSendDataProxyWrap.get_socket_total), new LuaCSFunction(SandySocketSendDataProxyWrap.set_socket_total));
		L.RegVar("socketIndex", new LuaCSFunction(SandySocketSendDataProxyWrap.get_socketIndex), new LuaCSFunction(SandySocketSendDataProxyWrap.set_socketIndex));
		L.RegVar("msgHead", new LuaCSFunction(SandySocketSendDataProxyWrap.get_msgHead), new LuaCSFunction(SandySocketSendDataProxyWrap.set_msgHead));
		L.RegVar("byte_total", new LuaCSFunction(SandySocketSendDataProxyWrap.get_byte_total), new LuaCSFunction(SandySocketSendDataProxyWrap.set_byte_total));
		L.RegVar("needCompress", new LuaCSFunction(SandySocketSendDataProxyWrap.get_needCompress), new LuaCSFunction(SandySocketSendDataProxyWrap.set_needCompress));
		L.RegVar("logEnabled", new LuaCSFunction(SandySocketSendDataProxyWrap.get_logEnabled), new LuaCSFunction(SandySocketSendDataProxyWrap.set_logEnabled));
		L.EndClass();
	}

	/// <summary>
	/// Marks the method as a native callback target so the native Lua library can invoke it on
	/// ahead-of-time compiled platforms. Every other callback in this class carries the same
	/// attribute.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateSandySocketSendDataProxy(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop counts the values on the stack, and only a call with no arguments is
			// accepted. For example, New() gives 0 and builds a proxy, while New(5) gives 1 and
			// raises the ctor error.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				SandySocketSendDataProxy o = new SandySocketSendDataProxy();
				// Wraps the new object as userdata on the stack. The return value of 1 tells Lua
				// that one result was pushed.
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SandySocketSendDataProxy.New");
			}
		}
		catch (Exception e)
		{
			// Converts the C# exception into a Lua error, and the count it returns becomes the
			// callback's result.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int createIndex(IntPtr L)
	{
		int result;
		try
		{
			// Exactly one argument is allowed, the receiver, as in proxy:createIndex(). Any other
			// count raises a Lua error.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error unless slot 1 holds a SandySocketSendDataProxy.
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)ToLua.CheckObject<SandySocketSendDataProxy>(L, 1);
			sandySocketSendDataProxy.createIndex();
			// The method returns nothing to Lua, so zero values are pushed.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)ToLua.CheckObject<SandySocketSendDataProxy>(L, 1);
			sandySocketSendDataProxy.Dispose();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int clear(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)ToLua.CheckObject<SandySocketSendDataProxy>(L, 1);
			sandySocketSendDataProxy.clear();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getHead(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)ToLua.CheckObject<SandySocketSendDataProxy>(L, 1);
			// Lua numbers are doubles, so the short head is widened before the push. For example,
			// 300 reaches Lua as 300.0.
			short head = sandySocketSendDataProxy.getHead();
			LuaDLL.lua_pushnumber(L, (double)head);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addShortData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)ToLua.CheckObject<SandySocketSendDataProxy>(L, 1);
			// luaL_checknumber raises an error if slot 2 is not a number. The double is then cast
			// to short, which drops any fraction toward zero, so 12.9 becomes 12 and -12.9 becomes
			// -12.
			short data = (short)LuaDLL.luaL_checknumber(L, 2);
			sandySocketSendDataProxy.addShortData(data);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addFloatData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)ToLua.CheckObject<SandySocketSendDataProxy>(L, 1);
			// Narrowing the double to float can lose precision, because float holds fewer
			// significant digits.
			float data = (float)LuaDLL.luaL_checknumber(L, 2);
			sandySocketSendDataProxy.addFloatData(data);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addStringData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)ToLua.CheckObject<SandySocketSendDataProxy>(L, 1);
			// CheckString reads slot 2 as a string and raises a Lua error if the value there
			// cannot be read as one.
			string data = ToLua.CheckString(L, 2);
			sandySocketSendDataProxy.addStringData(data);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addMsgHead(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)ToLua.CheckObject<SandySocketSendDataProxy>(L, 1);
			// The head value goes through the same double-to-short cast as addShortData, so a
			// fractional head is truncated.
			short head = (short)LuaDLL.luaL_checknumber(L, 2);
			sandySocketSendDataProxy.addMsgHead(head);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addLongData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)ToLua.CheckObject<SandySocketSendDataProxy>(L, 1);
			// The value is read with tolua_checkint64, not cast from luaL_checknumber's double. A
			// double stores integers exactly only up to 2^53.
			long data = LuaDLL.tolua_checkint64(L, 2);
			sandySocketSendDataProxy.addLongData(data);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addByteArray(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)ToLua.CheckObject<SandySocketSendDataProxy>(L, 1);
			// CheckByteBuffer turns the Lua value in slot 2 into a byte[] before it is appended.
			byte[] data = ToLua.CheckByteBuffer(L, 2);
			sandySocketSendDataProxy.addByteArray(data);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addIntData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)ToLua.CheckObject<SandySocketSendDataProxy>(L, 1);
			// The cast to int drops any fraction toward zero, so 7.99 becomes 7.
			int data = (int)LuaDLL.luaL_checknumber(L, 2);
			sandySocketSendDataProxy.addIntData(data);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addByteData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)ToLua.CheckObject<SandySocketSendDataProxy>(L, 1);
			// The cast to byte drops any fraction, so 3.7 becomes 3.
			byte data = (byte)LuaDLL.luaL_checknumber(L, 2);
			sandySocketSendDataProxy.addByteData(data);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int createSendByteArray(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)ToLua.CheckObject<SandySocketSendDataProxy>(L, 1);
			// createSendByteArray returns a SocketLog, which is pushed to Lua as one userdata
			// result.
			SocketLog o = sandySocketSendDataProxy.createSendByteArray();
			ToLua.PushObject(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_socket_total(IntPtr L)
	{
		int result;
		try
		{
			// socket_total is static, so this getter reads no stack slot and ignores the receiver.
			LuaDLL.lua_pushinteger(L, SandySocketSendDataProxy.socket_total);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_socketIndex(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// ToObject fetches slot 1 without a type check. If the slot is nil, reading the field
			// throws, and if it holds another type, the cast throws. Either way the catch reports
			// the "attempt to index" message.
			obj = ToLua.ToObject(L, 1);
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)obj;
			int socketIndex = sandySocketSendDataProxy.socketIndex;
			LuaDLL.lua_pushinteger(L, socketIndex);
			result = 1;
		}
		catch (Exception e)
		{
			// Passing obj and a fixed message lets the error name the field that Lua tried to
			// index.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index socketIndex on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_msgHead(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)obj;
			short msgHead = sandySocketSendDataProxy.msgHead;
			// The short is widened to double, the same way getHead pushes its value.
			LuaDLL.lua_pushnumber(L, (double)msgHead);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index msgHead on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_byte_total(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)obj;
			int byte_total = sandySocketSendDataProxy.byte_total;
			LuaDLL.lua_pushinteger(L, byte_total);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index byte_total on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_needCompress(IntPtr L)
	{
		int result;
		try
		{
			// needCompress is static, so this getter, like its setter, works without a receiver.
			LuaDLL.lua_pushboolean(L, SandySocketSendDataProxy.needCompress);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_logEnabled(IntPtr L)
	{
		int result;
		try
		{
			// logEnabled is a static flag, so its value is shared by all proxies.
			LuaDLL.lua_pushboolean(L, SandySocketSendDataProxy.logEnabled);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_socket_total(IntPtr L)
	{
		int result;
		try
		{
			// The new value is in slot 2 because an indexed assignment puts the receiver in slot
			// 1. The static setter ignores slot 1, and the cast to int drops any fraction.
			int socket_total = (int)LuaDLL.luaL_checknumber(L, 2);
			SandySocketSendDataProxy.socket_total = socket_total;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_socketIndex(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)obj;
			// Slot 1 holds the receiver from ToObject, and the new value is read from slot 2 and
			// cast to int.
			int socketIndex = (int)LuaDLL.luaL_checknumber(L, 2);
			sandySocketSendDataProxy.socketIndex = socketIndex;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index socketIndex on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_msgHead(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)obj;
			// The value is cast from double to short, so a fractional head is truncated toward
			// zero.
			short msgHead = (short)LuaDLL.luaL_checknumber(L, 2);
			sandySocketSendDataProxy.msgHead = msgHead;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index msgHead on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_byte_total(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SandySocketSendDataProxy sandySocketSendDataProxy = (SandySocketSendDataProxy)obj;
			// byte_total is set directly from Lua with no range check, after a truncating cast to
			// int.
			int byte_total = (int)LuaDLL.luaL_checknumber(L, 2);
			sandySocketSendDataProxy.byte_total = byte_total;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index byte_total on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_needCompress(IntPtr L)
	{
		int result;
		try
		{
			// luaL_checkboolean needs a real boolean in slot 2.
			bool needCompress = LuaDLL.luaL_checkboolean(L, 2);
			SandySocketSendDataProxy.needCompress = needCompress;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_logEnabled(IntPtr L)
	{
		int result;
		try
		{
			// The flag is written to the static field, so the change applies to every proxy.
			bool logEnabled = LuaDLL.luaL_checkboolean(L, 2);
			SandySocketSendDataProxy.logEnabled = logEnabled;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
