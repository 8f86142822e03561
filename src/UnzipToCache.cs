/*
 * Unzips the in-memory archive in streamBytes on a worker thread and keeps each file's raw bytes
 * in a dictionary. Each key is the entry path up to its first dot, with '/' replaced by '.'; for
 * example, "game/ui/main.lua" becomes "game.ui.main". On success, completeCall receives the
 * dictionary. Any exception goes to errorCall instead, and both paths end in killThread.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.BZip2;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;

/**
 * @brief 解压缩显示对象 含有下载线程
 */
public class UnzipToCache : ThreadBase
{
	public RequestMessageQueue progressCall;
	public RequestMessageQueue completeCall;
    public RequestMessageQueue errorCall;
	public string clientURL = null;
    private MemoryStream fs = null;
    public string Password = null;
    public byte[] streamBytes;

    private Dictionary<string, byte[]> luacache = new Dictionary<string, byte[]>();
    public UnzipToCache()
    {
    }
    public void unzip()
    {
        this.trace(new object[] { "unzip start 1",streamBytes.Length});
        // ZipStrings.CodePage is a static SharpZipLib setting, so this value also applies to every
        // other archive the process opens.
        ZipStrings.CodePage = 0;
        fs = new MemoryStream(streamBytes);
        try
        {
            using (ZipInputStream s = new ZipInputStream(fs))
            {
                s.Password = Password;

                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    // A cleared thread stops extraction without a completion or error message.
                    if (thread == null) return;
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);

                    if (fileName != String.Empty)
                    {
                        {
                            // Each entry is buffered in its own MemoryStream and read in 4096-byte
                            // chunks until Read returns 0.
                            MemoryStream ms = new MemoryStream();
                            int size = 4096;
                            byte[] data = new byte[4096];
                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    ms.Write(data, 0, size);
                                }
                                else
                                {
                                    // The split is at the first dot, so "a/b.c.lua" becomes "a.b".
                                    // Two entries that map to the same name make Add throw, and
                                    // the whole unzip then takes the error path.
                                    string[] nameArr = theEntry.Name.Split('.');
                                    luacache.Add(nameArr[0].Replace('/','.'),ms.ToArray());
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            trace(new object[] { e.ToString() });
            if (errorCall != null) errorCall.push(new RequestMessage(this, e));
            this.trace(new object[] { "unzip error 2" });
            killThread();
            return;
        }
        if (completeCall != null)
            completeCall.push(new RequestMessage(this, luacache));
        killThread();
        this.trace(new object[] { "unzip end: " + this.clientURL });
    }
	/// <summary>
	/// Disposes the memory stream over streamBytes, unregisters from UnZipThread, then stops the
	/// base thread.
	/// </summary>
	public override void killThread()
	{
        if (fs != null) fs.Dispose();
		UnZipThread.removeDownThread(this);
		base.killThread();
	}
}
