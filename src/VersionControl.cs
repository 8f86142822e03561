using UnityEngine;

/// <summary>
/// The cached copy of the version settings (AppConfig XML, with the applied patch version), and
/// the lookup of packaged files in the applied patch packages.
/// </summary>
public class VersionControl
{
    public static string getXMLPath()
    {
        return SandyServices.cacheFold + "/version.xml";
    }

    public static void write(string xml)
    {
        SandyIO.CreateFile(getXMLPath(), xml);
    }

    /// <summary>
    /// Whether a patch package updates the file at url: a packaged path (under getGamePathURL, as
    /// a URL or a plain path) or a game-relative one, or a plain UI path that the loaders take from
    /// its UI bundle ("icons/a.png" is "res/ui/icons/a.assetbundle"). If so, haveResInPKG is set and
    /// the loader gets the package file (setVerFile), whose bytes it loads instead of the packaged
    /// file. The url itself is given back: the loader keeps choosing its load by it.
    /// </summary>
    public static string checkNewUIFile(string url, ISandyLoader loader, ref bool haveResInPKG)
    {
        if (string.IsNullOrEmpty(url) || UpdateVerControl.lst_path.Count == 0)
        {
            return url;
        }
        string path = getGamePath(url);
        UpdateVerFile f = UpdateVerControl.getFile(path);
        if (f == null && !StringUtils.isAssetBundle(path) && path.IndexOf("://") == -1 && !System.IO.Path.IsPathRooted(path))
        {
            string ui = path.ToLower();
            ui = ui.Replace(".png", string.Empty);
            ui = ui.Replace(".jpg", string.Empty);
            ui = ui.Replace(".ogg", string.Empty);
            ui = ui.Replace(".mp3", string.Empty);
            f = UpdateVerControl.getFile("res/ui/" + ui + ".assetbundle");
        }
        if (f != null)
        {
            haveResInPKG = true;
            if (loader != null)
            {
                loader.setVerFile(f);
            }
            SandyDebug.loadLog("checkNewUIFile,", url, f.updateFile);
        }
        return url;
    }

    /// <summary>
    /// The path under the packaged files' folder, or url itself when it is not under it.
    /// </summary>
    private static string getGamePath(string url)
    {
        string u = url.Replace('\\', '/');
        string[] roots = new string[] { SandyServices.getGamePathURL(), SandyServices.getPhoneUrl(SandyServices.getGamePathURL()), Application.streamingAssetsPath };
        for (int i = 0; i < roots.Length; i++)
        {
            string r = roots[i].Replace('\\', '/');
            if (!string.IsNullOrEmpty(r) && u.StartsWith(r + "/"))
            {
                return u.Substring(r.Length + 1);
            }
        }
        if (u.StartsWith("file://"))
        {
            string p = u.Substring("file://".Length);
            string r = Application.streamingAssetsPath.Replace('\\', '/');
            if (!string.IsNullOrEmpty(r) && p.StartsWith(r + "/"))
            {
                return p.Substring(r.Length + 1);
            }
        }
        return u;
    }
}
