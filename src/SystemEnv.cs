/*
 * Persistent component that attaches an AndroidInteractive helper at Start on Android and exposes
 * its device queries as static methods. While the helper is absent, each query falls back to an
 * empty string, or to -1 for the network type; that covers other platforms and the time before
 * Start runs. getSystemInfo needs no helper and reads Unity's SystemInfo and Screen directly.
 */
using UnityEngine;
using System.Collections.Generic;

public class SystemEnv : MonoBehaviour{
	
	/// <summary>
	/// Has no initializer, so its value is 0; getNetWorkType returns -1, not this value, when no
	/// helper exists.
	/// </summary>
	public static int NETWORKTYPE_INVALID;
	public static int NETWORKTYPE_2G = 2;
	public static int NETWORKTYPE_3G = 3;
	public static int NETWORKTYPE_WIFI = 4;
	
	/// <summary>
	/// Static, so the helper added by one instance serves every static call.
	/// </summary>
	private static AndroidInteractive android;
	
	public SystemEnv()
	{
		
	}
	
	void Awake ()
	{
		// Keeps the object, and the helper attached to it, alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}
	
	
	void Start()
	{
		if (ToolUtils.isAndroid())
		{
			android = this.gameObject.AddComponent<AndroidInteractive>();
		}
		else if (ToolUtils.isIphone())
		{
		}
	}
	
	
	
	public static string getMacAddress()
	{
		if (android != null)
			return android.getMacAddress();
		return string.Empty;
	}
	
	public static string model()
	{
		if (android != null)
			return android.model();
		return string.Empty;
	}
	
	public static string version ()
	{
		if (android != null)
			return android.version();
        return string.Empty;
	}
	
	public static int getNetWorkType()
	{
		if (android != null)
			return android.getNetWorkType();
		return -1;
	}
	
	public static string getSystemInfo ()
	{
		List<string> s = new List<string>();
        s.Add("operatingSystem:" + SystemInfo.operatingSystem);
        s.Add("processorType:" + SystemInfo.processorType);
        s.Add("processorCount:" + SystemInfo.processorCount);
        s.Add("systemMemorySize:" + SystemInfo.systemMemorySize);
        s.Add("deviceName:" + SystemInfo.deviceName);
        s.Add("npotSupport:" + SystemInfo.npotSupport);
        s.Add("deviceModel:" + SystemInfo.deviceModel);
        s.Add("graphicsMemorySize:" + SystemInfo.graphicsMemorySize);
        s.Add("graphicsDeviceName:" + SystemInfo.graphicsDeviceName);
        s.Add("graphicsShaderLevel:" + SystemInfo.graphicsShaderLevel);
        s.Add("graphicsDeviceVendor:" + SystemInfo.graphicsDeviceVendor);
        s.Add("graphicsDeviceID:" + SystemInfo.graphicsDeviceID);
        s.Add("graphicsDeviceVersion:" + SystemInfo.graphicsDeviceVersion);
        s.Add("deviceUniqueIdentifier:" + SystemInfo.deviceUniqueIdentifier);
        s.Add("deviceType:" + SystemInfo.deviceType);
        s.Add("screen:w=" + Screen.width + ",h=" + Screen.height);
        // One "name:value" line per property, joined with "\n".
        return string.Join("\n", s.ToArray());
    }
}
