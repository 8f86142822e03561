/*
 * Platform checks based on Application.platform, plus a few small helpers. isRelease3 is true on
 * Android, iPhone and the Windows player. isRelease also returns true when SandyCore.forcePC is
 * set. isRelease2 depends on the c_isRelease2 flag and on the state of the profiler panel.
 */
using UnityEngine;

public class ToolUtils
{
	/// <summary>
	/// While this is false, isRelease2 returns false without looking at the profiler panel.
	/// </summary>
	public static bool c_isRelease2 = false;
	
	public ToolUtils ()
	{
	}
	
	public static bool isRelease3()
	{
		if (isAndroid())
		{
			return true;
		}
		else if (isIphone())
		{
			return true;
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			return true;
		}
		return false;
	}
	
	public static bool isRelease2 ()
	{
        if(!c_isRelease2)
        {
            return false;
        }
		// With the flag set, the result is true if the panel is missing, inactive or disabled. It
		// is false only when the panel exists and is active and enabled.
		if (ProfilerPanel.profile == null)
		{
            return true;
		}
		
		if (!ProfilerPanel.profile.gameObject.activeSelf)
		{
            return true;
		}
		if (!ProfilerPanel.profile.enabled)
		{
            return true;
		}
		
		return false;
	}
	
	public static bool isRelease ()
	{
		if (SandyCore.forcePC) {
			return true;
		}
		
		if (isRelease3()) {
			return true;
		}
		return false;
	}
	//是windows 平台
	public static bool isWinPlayer ()
	{
		if (Application.platform == RuntimePlatform.WindowsPlayer) {
			return true;
		}
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			return true;
		}
		return false;
	}

	//电脑平台
	public static bool isPC()
	{
		// True in either editor, or whenever SandyDebug.isEditor is true.
		if (isWindowEditor())
		{
			return true;
		}
		else if (isMacEditor())
		{
			return true;
		}
		else if (isEditor())
		{
			return true;
		}
		return false;
	}
	
	public static bool isWindowEditor ()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			return true;
		}
		return false;
	}
	
	public static bool isMacEditor ()
	{
		if (Application.platform == RuntimePlatform.OSXEditor) {
			return true;
		}
		return false;
	}
	
	public static bool isEditor ()
	{
		return SandyDebug.isEditor;
	}
	
	public static bool isPhone ()
	{
		if (isAndroid ()) {
			return true;
		}
		if (isIphone ()) {
			return true;
		}
		return false;
	}
	
	//苹果
	public static bool isIphone ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			return true;
		}
		return false;
	}
	
//	苹果平板
	public static bool isIpad()
	{
		return false;
	}
	
//	安卓
	public static bool isAndroid ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			return true;
		}
		return false;
	}
	
	public static string GetProjectName ()
	{
		// For a dataPath such as "/x/MyGame/Assets", the second-to-last segment "MyGame" is
		// returned.
		string[] s = Application.dataPath.Split ('/');
		string projectName = s [s.Length - 2];
		return projectName;
	}

	public static void openURL(string url)
	{
		Application.OpenURL (url);
	}

	public static string base64Encode(string value)
	{
		// Encodes the UTF-8 bytes, so "hi" becomes "aGk=".
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
		string b = System.Convert.ToBase64String(bytes);
		return b;
	}

}
