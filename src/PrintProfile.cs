/*
 * Gathers diagnostic text from C# managers and from Lua functions, then passes it to a Lua display
 * function or writes it to a log file. Each Lua source returns one string with its entries
 * separated by '@', and that string is split into separate lines; each C# source adds its own list
 * of lines. profile builds a short summary through getInfos and passes it to Lua. gameInfo builds
 * a much longer dump, adds the names of the sound object's children and writes every collected
 * line to disk.
 */
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class PrintProfile
{
    public PrintProfile()
	{
	}
	
	//c#显示
	public static void profile()
	{
	    // getInfos runs before the call, and its newline-joined text is the argument passed to the
	    // Lua showProfiler function.
	    SandyCallLuaTool.callLua("SandyCStoLua.showProfiler", getInfos(), string.Empty);
		objects();
	}
	
	private static void objects()
	{
	}
	
	private static void memberCache()
	{
	}
	
	private static void luafunc()
	{
	}
	
	private static void luabase()
	{
	}


	/// <summary>
	/// Lines are collected in a fixed order and joined with "\n". A Lua log that returns "a@b"
	/// becomes the two lines "a" and "b". The LuaScriptMgr header is followed directly by the next
	/// header, with no entries between them.
	/// </summary>
	static string getInfos()
	{
		List<string> range = new List<string>();
		range.Add("SandyMonoBehCache:" + SandyMonoBehCache.monos.Count);
		range.Add("----- LuaScriptMgr --- ");
		
		range.Add("----- LuaDataProxy ----- ");
		

		string s = SandyCallLuaTool.callLuaReStr("LuaDataProxy.log");
		// Split keeps empty pieces, so a trailing '@' in the Lua result adds a blank line to the
		// output.
		range.AddRange(s.Split('@'));
		
		range.Add("------ SandyBehaviourManagerLua ------ ");
		s = SandyCallLuaTool.callLuaReStr("SandyBehaviourManagerLua.Log");
		range.AddRange(s.Split('@'));

		return string.Join("\n", range.ToArray());
	}


	/// <summary>
	/// Builds the dump in a fixed section order: a timestamp line, then each manager's header
	/// followed by its entries, and finally the sound list. The lines are written to the file in
	/// that same order.
	/// </summary>
	public static void gameInfo()
	{
        string logs = string.Empty;
        List<string> range = new List<string>();
		range.Add(SandyTimeUtils.getNowFormat("/"));
		range.Add("SandyMonoBehCache:" + SandyMonoBehCache.monos.Count);
		range.Add("----------------- LuaScriptMgr -------------- ");
        range.Add("----------------- ResManager -------------- ");
	    range.AddRange(ResManager.log());
        range.Add("----------------- BundleGroupLoaderTask -------------- ");
        range.AddRange(BundleGroupLoaderTask.logs());

        range.Add("----------------- cache -------------- ");
	    logs = SandyCallLuaTool.callLuaReStr("SandyCacheLua.logs");
        range.AddRange(logs.Split('@'));
	  
		
        range.Add("----------------- theme -------------- ");
        range.AddRange(UGUIstatistics.logs());
        
        range.Add("----------------- Time -------------- ");
        range.AddRange(TimeManager.Instance().logs());
        
        range.Add("----------------- Time in lua -------------- ");
        logs = SandyCallLuaTool.callLuaReStr("FrameManager.logs");
        range.AddRange(logs.Split('@'));

        range.Add("----------------- FrameManager in lua -------------- ");
        logs = SandyCallLuaTool.callLuaReStr("FrameManager.logsf");
        range.AddRange(logs.Split('@'));
        
        range.Add("----------------- event -------------- ");
        range.AddRange(SandyCore.game.eventDis.logs());


	    range.Add ("----------------- event in lua-------------- ");
        logs = SandyCallLuaTool.callLuaReStr("SandyCoreConfig.logs");
	    range.AddRange(logs.Split ('@'));

		range.Add("----------------- camera -------------- ");
		range.AddRange(SandyCamera.logCache());
		range.Add("----------------- LuaDataProxy -------------- ");

        logs = SandyCallLuaTool.callLuaReStr("LuaDataProxy.log");
        range.AddRange(logs.Split('@'));
		
		range.Add("----------------- SandyBehaviourManagerLua -------------- ");
		logs = SandyCallLuaTool.callLuaReStr("SandyBehaviourManagerLua.Log");
	    range.AddRange(logs.Split('@'));

        range.Add("----------------- SandyPopwinManagerLua -------------- ");
        logs = SandyCallLuaTool.callLuaReStr("SandyPopwinManagerLua.Log");
        range.AddRange(logs.Split('@'));

		
		range.Add("----------------- sound -------------- ");
		List<string> soundNames = new List<string>();
		// Each direct child of the object named "sound" gives one line with its name; only the top
		// level is listed, not deeper descendants.
		GameObject soundRoot = GameObject.Find("sound");
		int topCount = soundRoot.transform.childCount;
		for (int i = 0;  i < topCount; i++)
		{
			soundNames.Add(soundRoot.transform.GetChild(i).name);
		}
		range.AddRange(soundNames);

        System.DateTime now = System.DateTime.Now;
        // The time formatted as HH_mm_ss becomes part of the file name for the default path.
        string time = SandyTimeUtils.getFormat(now, "HH_mm_ss");
        string filePath = @"C:\\DSW\\u3dLog_" + time + ".txt";
        // On release platforms and on the Windows player, the path is replaced by a fixed
        // u3dLog.txt under persistentDataPath; everywhere else the time-stamped path is kept.
        if(ToolUtils.isRelease3())
        {
            filePath = Application.persistentDataPath + "/u3dLog.txt";
        }
        else
        {
            if(Application.platform == RuntimePlatform.WindowsPlayer)
            {
                filePath = Application.persistentDataPath + "/u3dLog.txt";
            }
        }
		SandyIO.writeLines(range, filePath);
        // On the Windows player, the folder that holds the log is opened after the file is
        // written.
        if(Application.platform == RuntimePlatform.WindowsPlayer)
        {
            SandyIO.openFole(Application.persistentDataPath);
        }
	}
}
