using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Helpers shared with Lua: the cache folder, the network kind, md5 and compressed text.
/// </summary>
public class SandyLuaUtil
{
    /// <summary>
    /// The writable cache folder, found on first use by getCachePath.
    /// </summary>
    public static string _cachePath = string.Empty;

    /// <summary>
    /// The writable folder that holds every cached file (lua.zip, update/, config/, logs): the one
    /// the native side gives on Android, Application.persistentDataPath elsewhere.
    /// </summary>
    public static string getCachePath()
    {
        if (string.IsNullOrEmpty(_cachePath))
        {
            string p = null;
            if (ToolUtils.isAndroid() && SDK.jo != null)
            {
                p = SDK.getCachePath();
            }
            if (string.IsNullOrEmpty(p))
            {
                p = Application.persistentDataPath;
            }
            _cachePath = p;
        }
        return _cachePath;
    }

    /// <summary>
    /// True on Wi-Fi or cable, false on a mobile network or none.
    /// </summary>
    public static bool IsWifi
    {
        get
        {
            return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }

    /// <summary>
    /// Lower-case hex md5 of the UTF-8 text.
    /// </summary>
    public static string md5(string s)
    {
        if (s == null)
        {
            s = string.Empty;
        }
        using (MD5 m = MD5.Create())
        {
            byte[] h = m.ComputeHash(Encoding.UTF8.GetBytes(s));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < h.Length; i++)
            {
                sb.Append(h[i].ToString("x2"));
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Text stored compressed (ResTempData.isCompress): base64 of GZip data of UTF-8 text. Text that
    /// is not in that form is logged and given back unchanged.
    /// </summary>
    public static string Decompress(string s)
    {
        if (string.IsNullOrEmpty(s))
        {
            return string.Empty;
        }
        try
        {
            byte[] bs = Convert.FromBase64String(s.Trim());
            using (MemoryStream ms = new MemoryStream(bs))
            using (GZipStream gz = new GZipStream(ms, CompressionMode.Decompress))
            using (StreamReader sr = new StreamReader(gz, Encoding.UTF8))
            {
                return sr.ReadToEnd();
            }
        }
        catch (Exception e)
        {
            SandyDebug.LogWarning("Decompress failed", e.Message);
        }
        return s;
    }
}
