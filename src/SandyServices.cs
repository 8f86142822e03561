using UnityEngine;

/// <summary>
/// Where things are. The packaged files (resource bundles, UI bundles, lua.zip) sit under the
/// streaming-assets folder of the build; the cache is SandyLuaUtil.getCachePath(); the packaged
/// AppConfig is the Resources text "config/AppConfig". The server URLs are filled in at run time
/// from the AppConfig CLIENTCONF mirrors and the downloaded clientConf.json (Loading3,
/// VersionListVO.parserJson); they are empty until then.
/// </summary>
public class SandyServices
{
    /// <summary>
    /// The clientConf mirror that answered first (scheme and host).
    /// </summary>
    public static string clientConfURL = string.Empty;
    public static string serverListURL = string.Empty;
    public static string serverListURL2 = string.Empty;
    public static string loginURL = string.Empty;
    public static string serverdynDataURL = string.Empty;

    /// <summary>
    /// The server list JSON as last read.
    /// </summary>
    public static string serverListStr = string.Empty;

    /// <summary>
    /// The writable cache folder (the same as SandyLuaUtil.getCachePath()).
    /// </summary>
    public static string cacheFold
    {
        get
        {
            return SandyLuaUtil.getCachePath();
        }
    }

    /// <summary>
    /// The packaged AppConfig, as a Resources path.
    /// </summary>
    public static string version
    {
        get
        {
            return "config/AppConfig";
        }
    }

    /// <summary>
    /// The packaged folder that holds lua.zip, as a URL.
    /// </summary>
    public static string lua
    {
        get
        {
            return getGamePathURL() + "/lua";
        }
    }

    /// <summary>
    /// The packaged folder of the UI asset bundles, as a URL.
    /// </summary>
    public static string ui
    {
        get
        {
            return getGamePathURL() + "/res/ui";
        }
    }

    /// <summary>
    /// The packaged files as a URL: Application.streamingAssetsPath, which on Android already is
    /// one ("jar:file://...!/assets"), on iPhone and the Mac editor with "file://" in front (the
    /// loaders strip "file:///" there), elsewhere the plain path (the loaders copy it as a file).
    /// </summary>
    public static string getGamePathURL()
    {
        string p = Application.streamingAssetsPath;
        if (p.IndexOf("://") != -1 || !(ToolUtils.isMacEditor() || ToolUtils.isIphone()))
        {
            return p;
        }
        return "file://" + p;
    }

    /// <summary>
    /// A URL of getGamePathURL made into a path AssetBundle.LoadFromFile takes: on Android
    /// "&lt;apk&gt;!assets/..." inside the package, elsewhere the plain file path.
    /// </summary>
    public static string getPhoneUrl(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return url;
        }
        if (url.IndexOf("jar:file://") != -1)
        {
            url = url.Replace("jar:file://", string.Empty);
            return url.Replace("!/assets/", "!assets/");
        }
        if (url.StartsWith("file://"))
        {
            return url.Substring("file://".Length);
        }
        return url;
    }
}
