using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// One file of an applied patch package (.pkg): the package is a zip whose entries are the
/// game-relative paths of the files it updates ("res/ui/bag.assetbundle", a bundle as its zip form
/// that AssetBundle.LoadFromMemory takes; "lua/game/main.lua", a Lua module). The bytes stay in the
/// package until read.
/// </summary>
public class UpdateVerFile
{
    /// <summary>
    /// The package that holds the file.
    /// </summary>
    public string updateFile = string.Empty;
    /// <summary>
    /// The file's path in the package, as written there.
    /// </summary>
    public string fullPath = string.Empty;
    /// <summary>
    /// The bytes, once read2 has run; null when they could not be read.
    /// </summary>
    public byte[] fileBy;

    public UpdateVerFile(string pkg, string path)
    {
        this.updateFile = pkg;
        this.fullPath = path;
    }

    public bool isLua()
    {
        return this.fullPath.EndsWith(".lua", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// The module name as the Lua caches key it (lua.zip's "game/main.lua" is "game.main"), with
    /// ".lua" kept: "lua/game/main.lua" gives "game.main.lua".
    /// </summary>
    public string getLuaStr()
    {
        string s = this.fullPath;
        if (s.StartsWith("lua/", StringComparison.OrdinalIgnoreCase))
        {
            s = s.Substring(4);
        }
        return s.Replace('/', '.');
    }

    /// <summary>
    /// Reads the file out of its package; an empty array when it cannot. Safe on any thread.
    /// </summary>
    public byte[] read()
    {
        try
        {
            using (ZipFile zip = new ZipFile(this.updateFile))
            {
                ZipEntry entry = zip.GetEntry(this.fullPath);
                if (entry != null)
                {
                    using (Stream s = zip.GetInputStream(entry))
                    {
                        MemoryStream ms = new MemoryStream();
                        s.CopyTo(ms);
                        return ms.ToArray();
                    }
                }
            }
        }
        catch (Exception e)
        {
            SandyDebug.LogWarning("UpdateVerFile read error,", this.updateFile, this.fullPath, e.Message);
            return new byte[0];
        }
        SandyDebug.LogWarning("UpdateVerFile not find,", this.updateFile, this.fullPath);
        return new byte[0];
    }

    public void read2()
    {
        if (this.fileBy != null)
        {
            return;
        }
        byte[] b = this.read();
        if (b.Length > 0)
        {
            this.fileBy = b;
        }
    }
}
