/*
 * Bridges to Java on Android through the current Unity activity: Awake looks up
 * UnityPlayer.currentActivity once, and every public method then calls a static Java method of
 * that name on it and returns the result unchanged. Awake must have run before any other method,
 * because until then jo is unset. Method names on the Java side must match these strings exactly,
 * or the call fails at run time.
 */
using UnityEngine;


public class AndroidInteractive : MonoBehaviour
{
	private AndroidJavaClass jc;
	private AndroidJavaObject jo;
	
	private void Awake()
	{
		// Taken once here and reused, so each later call skips the class lookup.
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
	}

 	//得到mac地址
	public string getMacAddress()
	{
		return jo.CallStatic<string>("getMacAddress");
    }
	/// <summary>
	/// 设备品牌+型号
	/// </summary>
	/// <returns>品牌+型号.</returns>
	public string model()
	{
		// Joins two Java calls, so a brand of "Acme" and a model of "X1" give "Acme / X1".
		return this.brand() + " / " + jo.CallStatic<string>("model");
	}
	/// <summary>
	/// 设备品牌
	/// </summary>
	private string brand()
	{
		return jo.CallStatic<string>("brand");
	}
	/// <summary>
	/// 内部存储可用容量大小
	/// </summary>
	/// <returns>内部存储可用容量大小.</returns>
	public int getAvailableInternalMemorySize()
	{
		// The Java side decides the units; the value is passed through as an int with no
		// conversion.
		return jo.CallStatic<int>("getAvailableInternalMemorySize");
	}
	/// <summary>
	/// 内部总容量大小
	/// </summary>
	/// <returns>内部总容量大小.</returns>
	public int getTotalInternalMemorySize()
	{
		return jo.CallStatic<int>("getTotalInternalMemorySize");
	}
	/// <summary>
	/// 外部存储可用容量大小
	/// </summary>
	/// <returns>外部存储可用容量大小.</returns>
	public int getAvailableExternalMemorySize()
	{
		return jo.CallStatic<int>("getAvailableExternalMemorySize");
	}
	/// <summary>
	/// 外部存储总容量大小
	/// </summary>
	/// <returns>外部存储总容量大小.</returns>
	public int getTotalExternalMemorySize()
	{
		return jo.CallStatic<int>("getTotalExternalMemorySize");
	}
	public string GetNetIp()
    {
        return jo.CallStatic<string>("GetNetIp");
    }
	public string version()
	{
		return jo.CallStatic<string>("version");
	}
	public int getNetWorkType()
	{
		return jo.CallStatic<int>("getNetWorkType");
	}
}
