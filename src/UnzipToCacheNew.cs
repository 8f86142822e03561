/*
 * Unzips the in-memory archive in streamBytes and compiles each non-empty entry as a Lua chunk in
 * the state returned by LuaScriptMgr.Instance.getLuaStateNew(). Each compiled function is stored
 * under the entry path up to its first dot, with '/' turned into '.'. The dictionary goes to
 * completeCall. An entry that fails to compile is only traced and skipped, while any exception
 * sends the whole run to errorCall.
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
public class UnzipToCacheNew : ThreadBase
{
	public RequestMessageQueue progressCall;
	public RequestMessageQueue completeCall;
    public RequestMessageQueue errorCall;
    public LuaState luaState;
    public string clientURL = null;
    private MemoryStream fs = null;
    public string Password = null;
    public byte[] streamBytes;
    private Dictionary<string, LuaFunction> luacache = new Dictionary<string, LuaFunction>();
    public UnzipToCacheNew()
    {
    }
    public void unzip()
    {
        this.trace(new object[] { "unzip start 1", streamBytes.Length });
        ZipStrings.CodePage = 0;
        fs = new MemoryStream(streamBytes);
        // An 8 MB buffer is reused across entries and replaced only when an entry's declared size
        // is larger.
        byte[] data = new byte[1024 * 1024 * 8];
        try
        {
            using (ZipInputStream s = new ZipInputStream(fs))
            {
                s.Password = Password;

                ZipEntry theEntry;
                LuaState compileLua = LuaScriptMgr.Instance.getLuaStateNew();
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    if (thread == null) return;
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);
                    // The size comes from the entry header. Entries of size 0, or with an unknown
                    // size (-1), fail the size > 0 test and are skipped.
                    int size = (int)theEntry.Size;
                    if (fileName != String.Empty && size > 0)
                    {
                        if (data.Length < size)
                            data = new byte[size];
                        // One Read call may return fewer than size bytes, so reads repeat until
                        // the entry is filled.
                        int read = 0;
                        while (read < size)
                        {
                            int got = s.Read(data, read, size - read);
                            if (got <= 0) break;
                            read += got;
                        }
                        string[] nameArr = theEntry.Name.Split('.');
                        string name = nameArr[0].Replace('/', '.');
                        // Saving the stack top and restoring it after the branch removes whatever
                        // the load left behind, whether a compiled chunk or an error message.
                        int n = compileLua.LuaGetTop();
                        // A return of 0 means the chunk compiled. ToLuaRef keeps it as a
                        // reference, and GetFunction wraps that reference for the dictionary; a
                        // duplicate name makes Add throw.
                        if (compileLua.LuaLoadBuffer(data, size, name) == 0)
                        {
                            int i = compileLua.ToLuaRef();
                            luacache.Add(name, compileLua.GetFunction(i));
                        }
                        else
                        {
                            // On a failed load, the error message sits at the top of the stack.
                            string strError = compileLua.LuaToString(-1);
                            trace(new object[] { strError });
                        }
                        compileLua.LuaSetTop(n);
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
        this.trace(new object[] { "unzip end: " + this.clientURL });
        killThread();
    }
	public override void killThread()
	{
        // Disposes the memory stream, unregisters from UnZipThread, then stops the base thread.
        if (fs != null) fs.Dispose();
		UnZipThread.removeDownThread(this);
		base.killThread();
	}
}
