using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using LuaInterface;

/// <summary>
/// Knows each message head's name and parser. Names come from the public static short fields of
/// the C# interface objects (ServerInterface: keeyConnectMsg = 1004) and from Lua tables
/// (name = head). Parsers are the same-named methods of the C# parser objects (GameServerCode),
/// else the same-named functions of a Lua parser table (called as "table.name" with the ByteArray).
/// A message with neither is read as the three header shorts and the body as one block.
/// </summary>
public class ServerCodeCollection
{
    private static Dictionary<int, string> codeNames = new Dictionary<int, string>();
    private static Dictionary<string, MethodCls> parsers = new Dictionary<string, MethodCls>();
    private static Dictionary<string, string> luaParsers = new Dictionary<string, string>();

    public static void initServerInterface(ArrayList ls)
    {
        for (int i = 0; i < ls.Count; i++)
        {
            object o = ls[i];
            if (o == null)
            {
                continue;
            }
            FieldInfo[] fs = o.GetType().GetFields(BindingFlags.Public | BindingFlags.Static);
            for (int j = 0; j < fs.Length; j++)
            {
                if (fs[j].FieldType != typeof(short) && fs[j].FieldType != typeof(int))
                {
                    continue;
                }
                int head = Convert.ToInt32(fs[j].GetValue(null));
                addName(head, fs[j].Name);
            }
        }
    }

    public static void initParserServerCode(ArrayList ls)
    {
        for (int i = 0; i < ls.Count; i++)
        {
            object o = ls[i];
            if (o == null)
            {
                continue;
            }
            Type t = o.GetType();
            MethodInfo[] ms = t.GetMethods(BindingFlags.Public | BindingFlags.Instance);
            for (int j = 0; j < ms.Length; j++)
            {
                ParameterInfo[] ps = ms[j].GetParameters();
                if (ps.Length != 1 || ps[0].ParameterType != typeof(ByteArray) || ms[j].ReturnType != typeof(SandySocketReceiveDataProxy)
                    || ms[j].DeclaringType == typeof(ServerCodeProxy))
                {
                    continue;
                }
                MethodCls m = new MethodCls();
                m.name = ms[j].Name;
                m.type = t;
                m.method = ms[j];
                m.obj = o;
                if (parsers.ContainsKey(m.name))
                {
                    SandyDebug.socketLog("parser have more,", m.name);
                }
                parsers[m.name] = m;
            }
        }
    }

    /// <summary>
    /// tab holds name = head pairs. The table is released afterwards.
    /// </summary>
    public static void addServerInterfaceLua(LuaTable tab, string tabname)
    {
        if (tab == null)
        {
            SandyDebug.LogWarning("addServerInterfaceLua table is null", tabname);
            return;
        }
        foreach (KeyValuePair<object, object> kv in tab.ToDictionary())
        {
            string name = kv.Key as string;
            if (string.IsNullOrEmpty(name) || kv.Value == null)
            {
                continue;
            }
            if (!(kv.Value is double || kv.Value is long || kv.Value is int || kv.Value is float || kv.Value is short))
            {
                continue;
            }
            addName(Convert.ToInt32(kv.Value), name);
        }
        tab.Release();
    }

    /// <summary>
    /// Every function of tab parses the message of its name, reached in Lua as tabname.name. The
    /// table is released afterwards.
    /// </summary>
    public static void addParserServerCodeLua(LuaTable tab, string tabname)
    {
        if (tab == null)
        {
            SandyDebug.LogWarning("addParserServerCodeLua table is null", tabname);
            return;
        }
        foreach (KeyValuePair<object, object> kv in tab.ToDictionary())
        {
            string name = kv.Key as string;
            if (string.IsNullOrEmpty(name) || !(kv.Value is LuaFunction))
            {
                continue;
            }
            luaParsers[name] = tabname;
            ((LuaFunction)kv.Value).Dispose();
        }
        tab.Release();
    }

    private static void addName(int head, string name)
    {
        string old;
        if (codeNames.TryGetValue(head, out old) && old != name)
        {
            SandyDebug.socketLog("server code have more,", head, old, name);
        }
        codeNames[head] = name;
    }

    /// <summary>
    /// The head's name, or the head number as text when it has none.
    /// </summary>
    public static string getCodeName(int head)
    {
        string name;
        if (codeNames.TryGetValue(head, out name))
        {
            return name;
        }
        return head.ToString();
    }

    /// <summary>
    /// Reads buf (a whole deciphered payload) with the parser of its head.
    /// </summary>
    public static SandySocketReceiveDataProxy parser(string name, ByteArray buf)
    {
        MethodCls m;
        if (parsers.TryGetValue(name, out m))
        {
            return m.invokeMethod(buf);
        }
        string tabname;
        if (luaParsers.TryGetValue(name, out tabname))
        {
            SandySocketReceiveDataProxy re = SandyCallLuaTool.callLuaReObject(tabname + "." + name, buf, SceneEnum.scene0, typeof(SandySocketReceiveDataProxy));
            if (re != null)
            {
                return re;
            }
        }
        buf.position = 0;
        return SandyLuaIO.createSocketReceiveDataProxy(buf);
    }
}
