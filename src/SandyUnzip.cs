/*
 * Extracts the zip archive found at the local file path httpURL into the directory clientURL, and
 * is run as a ThreadBase worker. Each entry's path goes through resolveEntryPath, which refuses
 * targets outside clientURL. Success pushes a message with no payload to completeCall. An open or
 * extraction failure pushes the exception to errorCall. Both of these outcomes end with
 * killThread, which closes the file stream and unregisters from UnZipThread.
 */
using UnityEngine;
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

/**
 * @brief 解压缩显示对象 含有下载线程
 */
public class SandyUnzip : ThreadBase
{
	public RequestMessageQueue progressCall;
	public RequestMessageQueue completeCall;
    public RequestMessageQueue errorCall;

	public string httpURL = null;
	public string clientURL = null;

    private FileStream fs = null;

    public SandyUnzip()
    {
    }
    public void UnZipFile()
    {
        try
        {
            // httpURL is opened as a local file here, not fetched over the network.
            fs = System.IO.File.OpenRead(this.httpURL);
        }
        catch (System.Exception e)
        {
            trace(new object[]{e.ToString()});
            if (errorCall != null) errorCall.push(new RequestMessage(this, e));
            killThread();
            return;
        }
        try
        {
            using (ZipInputStream s = new ZipInputStream(fs))
            {
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    // A null thread means the worker was stopped elsewhere; extraction ends
                    // without a completion or error message.
                    if (thread == null) return;
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);

                    // Runs for every entry, including directory entries. For a top-level file,
                    // directoryName is empty and resolves to clientURL itself.
                    Directory.CreateDirectory(resolveEntryPath(directoryName));

                    if (fileName != String.Empty)
                    {
                        using (FileStream streamWriter = File.Create(resolveEntryPath(theEntry.Name)))
                        {
                            // Copies in 2048-byte chunks until Read returns 0 at the end of the
                            // entry.
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            streamWriter.Close();
                        }
                    }
                }
            }
        }
        catch (System.Exception e1)
        {
            trace(new object[] { e1.ToString() });
            if (errorCall != null) errorCall.push(new RequestMessage(this, e1));
            killThread();
            return;
        }
        if (completeCall != null)
            completeCall.push(new RequestMessage(this, null));
        killThread();
        this.trace(new object[] { "unzip end: " + this.httpURL + "/client:" + this.clientURL });
    }
    /// <summary>
    /// root keeps its trailing separator, so a sibling such as "/data/c2/x" does not pass as being
    /// under "/data/c". Example: with clientURL "/data/c", the entry "../x" resolves to "/data/x",
    /// the check throws, and the outer catch reports the error to errorCall. The second condition
    /// accepts the root written without the separator.
    /// </summary>
    private string resolveEntryPath(string entryName)
    {
        string root = Path.GetFullPath(clientURL + "/");
        string full = Path.GetFullPath(clientURL + "/" + entryName);
        if (!full.StartsWith(root, StringComparison.Ordinal) && full + Path.DirectorySeparatorChar != root)
        {
            throw new IOException("Zip entry is outside the target directory: " + entryName);
        }
        return full;
    }
	public override void killThread()
	{
        if (fs != null) fs.Close();
		UnZipThread.removeDownThread(this);
		base.killThread();
	}
}
