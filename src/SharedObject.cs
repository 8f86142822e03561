/*
 * Keeps string values in PlayerPrefs under the key prefix + "_" + name, where the prefix defaults
 * to the static sharedObjectKey. For example, with sharedObjectKey "u1", setValue("lv","3") stores
 * "3" under "u1_lv". Game info is kept in platform storage instead: the keychain through
 * GameLoading.sdk on iPhone, and SDK on Android.
 */
using System;
using UnityEngine;

/** 
* 用来存储本地值 
**/
public class SharedObject
{
    static string _sharedObjectKey = string.Empty;
	public static string sharedObjectKey{
		get{
			return _sharedObjectKey;
		}
		set{
			_sharedObjectKey = value;
			SandyDebug.Log(new object[]{"sharedObjectKey",value});
		}
	}
    public static void setValue(string k, string v)
    {
        setValue(sharedObjectKey,k,v);
    }
	/// <summary>
	/// A null or empty key falls back to sharedObjectKey, and Save writes the preferences out
	/// immediately.
	/// </summary>
	public static void setValue(string key, string k, string v)
    {
		if (string.IsNullOrEmpty(key)) {
			key = sharedObjectKey;
		}
        PlayerPrefs.SetString(key + "_" + k, v);
        PlayerPrefs.Save();
		SandyDebug.Log(new object[]{"sharedobject save",key + "_" + k,v});
    }
    public static string getValue(string k)
    {
        return PlayerPrefs.GetString(sharedObjectKey + "_" + k);
    }
    /// <summary>
    /// Returns a float. An empty value, or one that float.Parse rejects, gives 0.
    /// </summary>
    public static float getValueReInt(string k)
    {
        string s = getValue(k);
        if (string.IsNullOrEmpty(s))
        {
            return 0;
        }
        else
        {
            try
            {
                return float.Parse(s);
            }
            catch (Exception)
            {
            }
            return 0;
        }
    }
    public static string getValue(string key,string k)
    {
        if (string.IsNullOrEmpty(key))
        {
            key = sharedObjectKey;
        }
            
        SandyDebug.Log(new object[]{"sharedobject get",key + "_" + k});
        return PlayerPrefs.GetString(key + "_" + k);
    }
    /// <summary>
    /// DeleteAll erases every PlayerPrefs entry, not only those under the sharedObjectKey prefix.
    /// </summary>
    public static void clear()
    {
        PlayerPrefs.DeleteAll();
    }
    public static void remove(string k)
    {
        PlayerPrefs.DeleteKey(sharedObjectKey + "_" + k);
    }
    /// <summary>
    /// Unlike setValue and getValue, this overload does not fall back to sharedObjectKey. An empty
    /// key deletes "_" + k.
    /// </summary>
    public static void remove(string key,string k)
    {
        PlayerPrefs.DeleteKey(key + "_" + k);
    }
    public static string ios_key = "gameInfo";
    public static string gameInfo_c = null;
    /// <summary>
    /// On other platforms, gameInfo_c is returned unchanged: null until an earlier iPhone or
    /// Android call has set it.
    /// </summary>
    public static string getGameInfo(){
        if (ToolUtils.isIphone())
        {
            gameInfo_c = GameLoading.sdk.GetValueByKeyChain(ios_key).Trim();
        }
        else if (ToolUtils.isAndroid())
        {
            gameInfo_c = SDK.getGameInfo().Trim();
        }
        return gameInfo_c;
    }
    /// <summary>
    /// On platforms that are neither iPhone nor Android, nothing is stored.
    /// </summary>
    public static void setGameInfo(string v){
        if(ToolUtils.isIphone())
        {
            GameLoading.sdk.SaveValueByKeyChain(ios_key,v);
        }
        else if(ToolUtils.isAndroid())
        {
            SDK.saveGameInfo(v);
        }
    }
    public static void clearGameInfo()
    {
        if (ToolUtils.isIphone())
        {
            GameLoading.sdk.SaveValueByKeyChain(ios_key,string.Empty);
        }
        else if (ToolUtils.isAndroid())
        {
            SDK.saveGameInfo(string.Empty);
        }
    }
}
