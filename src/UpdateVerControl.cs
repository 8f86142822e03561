using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// The files of the applied patch packages (see UpdateVerFile for the package layout), by their
/// game-relative path in lower case. Packages are parsed in order (the expansion exp.pkg, the base
/// 0_N.pkg, then 1.pkg, 2.pkg...); a later package's file replaces an earlier one's.
/// </summary>
public class UpdateVerControl
{
    public static Dictionary<string, UpdateVerFile> lst_path = new Dictionary<string, UpdateVerFile>();

    public static void parser(FileInfo fi)
    {
        if (fi == null)
        {
            return;
        }
        parserPath(fi.FullName, false);
    }

    /// <summary>
    /// clear starts the list anew with this package.
    /// </summary>
    public static void parserPath(string path, bool clear)
    {
        if (clear)
        {
            lst_path.Clear();
        }
        if (string.IsNullOrEmpty(path) || !File.Exists(path))
        {
            SandyDebug.LogWarning("UpdateVerControl pkg not find,", path);
            return;
        }
        int n = 0;
        try
        {
            using (ZipFile zip = new ZipFile(path))
            {
                foreach (ZipEntry entry in zip)
                {
                    if (!entry.IsFile)
                    {
                        continue;
                    }
                    string name = entry.Name.Replace('\\', '/');
                    lst_path[getKey(name)] = new UpdateVerFile(path, entry.Name);
                    n++;
                }
            }
        }
        catch (Exception e)
        {
            SandyDebug.LogError("UpdateVerControl parser error,", path, e.Message);
        }
        SandyDebug.Log("UpdateVerControl parser,", path, n, lst_path.Count);
    }

    public static string getKey(string path)
    {
        return path.Replace('\\', '/').ToLower();
    }

    public static UpdateVerFile getFile(string path)
    {
        UpdateVerFile f = null;
        if (!string.IsNullOrEmpty(path))
        {
            lst_path.TryGetValue(getKey(path), out f);
        }
        return f;
    }
}
