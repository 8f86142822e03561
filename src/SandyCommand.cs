/*
 * Routes socket notifications to handler methods by name. registerCommand uses reflection to index
 * a C# command's public methods whose names contain "socketTo". registerCommandLua indexes the
 * keys of a Lua table under that table's name. processorSocketData builds "socketTo" plus the
 * notification name, runs every C# handler stored under that key and falls back to Lua only when
 * no C# entry exists. Separately, registerEventCommand binds a command's execute method to an
 * app-wide event.
 */
using System.Collections.Generic;

public class SandyCommand : RalreLinMonoBehaviour
{
    /// <summary>
    /// Maps a method name to every MethodCls registered under it. Duplicates are kept, and each one
    /// is invoked.
    /// </summary>
    private Dictionary<string, System.Collections.ArrayList> parser_ls = new Dictionary<string, System.Collections.ArrayList>();
 
    public SandyCommand() { }

    public virtual void receiveDataFromSocketEvent(Notification noti, bool isMain) { }
 
    /// <summary>
    /// GetMethods returns public methods, inherited ones included. The match uses IndexOf, so
    /// "socketTo" may appear anywhere in the name. Registering the same command twice stores its
    /// handlers twice and logs the duplicate.
    /// </summary>
    public void registerCommand(SandyCommand cmd)
    {
        System.Type t = cmd.GetType();
        System.Reflection.MethodInfo[] mets = t.GetMethods();
        int len = mets.Length;
        for (int i = 0; i < len; i++)
        {
            string str = mets[i].Name;
            MethodCls temp = new MethodCls();
            temp.name = str;
            temp.type = t;
            temp.method = mets[i];
            temp.obj = cmd;
            if (str.IndexOf("socketTo") != -1)
            {
                System.Collections.ArrayList lists = null;
                if (!parser_ls.ContainsKey(str))
                {
                    lists = new System.Collections.ArrayList();
                    parser_ls.Add(str, lists);
                }
                else
                {
                    lists = parser_ls[str];
                }
                lists.Add(temp);
                if (lists.Count > 1)
                {
                    SandyDebug.socketLog(new object[] { "command have more,", name });
                }
            }
        }
    }

    /// <summary>
    /// Keys must be strings, or the cast throws. Every key except an empty one and the three
    /// skipped names is indexed, with no "socketTo" filter. Only keys equal to "socketTo" plus a
    /// notification name are ever looked up.
    /// </summary>
    public void registerCommandLua(LuaInterface.LuaTable tab, string tabName)
    {
        System.Collections.ArrayList ls = SandyMathUtils.EnumeratorToArray(tab.Keys.GetEnumerator());
        for (int i = 0; i < ls.Count; i++)
        {
            string soc = (string)ls[i];
            string method = soc;
            if (string.IsNullOrEmpty(method))
            {
                continue;
            }
            if (method == "clearData" || method == "classname" || method == "getSceneBehName")
            {
                continue;
            }
            System.Collections.ArrayList lists = null;
            if (!parserLua_ls.ContainsKey(method))
            {
                lists = new System.Collections.ArrayList();
                parserLua_ls.Add(method, lists);
            }
            else
            {
                lists = parserLua_ls[method];
            }
            lists.Add(tabName);
            if (lists.Count > 1)
            {
                SandyDebug.socketLog(new object[] { "commandLua have more,", method, tabName });
            }
        }
        // Releases the Lua table reference once its keys have been copied out.
        tab.Release();
        tab = null;
    }
    private Dictionary<string, System.Collections.ArrayList> parserLua_ls = new Dictionary<string, System.Collections.ArrayList>();
 
    /// <summary>
    /// For example, a notification named "Login" looks up "socketToLogin". C# handlers get the body
    /// cast to SandySocketReceiveDataProxy, which throws for any other body type. Lua handlers are
    /// called as "tabName.socketToLogin" with scene0. The method returns false when neither map has
    /// the key.
    /// </summary>
    protected bool processorSocketData(Notification noti)
    {
        string str = "socketTo" + noti.getName();
        if (parser_ls.ContainsKey(str))
        {
            System.Collections.ArrayList fun = parser_ls[str];
            for (int i = 0; i < fun.Count; i++)
            {
                (fun[i] as MethodCls).invokeMethod2((SandySocketReceiveDataProxy)noti.getBody());
            }
            return true;
        }
        else if (parserLua_ls.ContainsKey(str))
        {
            System.Collections.ArrayList arr = parserLua_ls[str];
            int len = arr.Count;
            for (int i = 0; i < len; i++)
            {
                SandyCallLuaTool.callLua(StringUtils.appendString(new string[]
                {
                    (string)arr[i],
                    ".",
                    str
                }), (SandySocketReceiveDataProxy)noti.getBody(), SceneEnum.scene0);
            }
            return true;
        }
        return false;
    }
 
    public virtual string getEvent()
    {
        return string.Empty;
    }

    public virtual string getCommandSign()
    {
        return string.Empty;
    }

    /// <summary>
    /// Subscribes cmd.execute to the global event under the command's sign.
    /// </summary>
    public static void registerEventCommand(string evt, SandyCommand cmd)
    {
        SandyCore.game.listenerAppEvent(evt, new SandyEvent.EventCallback(cmd.execute), cmd.getCommandSign());
    }

    public virtual void execute(SandyEvent evt)
    {
    }
}
