/*
 * Static helpers for local disk work: reading and writing files as bytes or text, existence
 * checks, recursive listings, copying, moving and deleting directory trees, and starting external
 * processes. flag1 picks how exitFile and exitDir test for existence. getAllFile and
 * getAllDirectory both clear and refill the one static list allFile_a and return it, so each
 * listing call replaces the contents that an earlier caller still holds. CopyDirectory uses
 * copyFileExt_a as its extension filter when include is true. Most helpers catch exceptions and
 * only log them, so callers learn of a failure through a null, empty or false result, or not at
 * all.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using LuaInterface;
public class SandyIO
{
    /// <summary>
    /// When true, exitFile and exitDir call File.Exists or Directory.Exists directly. When false,
    /// they build a FileInfo or DirectoryInfo and return false on any exception the constructor
    /// throws.
    /// </summary>
    public static bool flag1 = true;
    /** 获取指定路径的所有文件 */
	public static ArrayList allFile_a = new ArrayList();

    /// <summary>
    /// Dot-prefixed, lower-case extensions. CopyDirectory lower-cases each file's extension before
    /// the lookup, so "a.PNG" matches ".png".
    /// </summary>
    private static ArrayList copyFileExt_a = new ArrayList() {
        ".jpg",
        ".png",
        ".xml",
        ".txt",
        ".assetbundle",
        ".lua",
        ".cs",
        ".wav",
        ".mp3",
        ".ogg",
        ".dll"
    };
    /// <summary>
    /// Returns null when the file is missing or a read throws. Read may return fewer bytes than
    /// requested, so the loop keeps reading until the array is full or a read returns 0.
    /// </summary>
    public static byte[] readFileByte(string fileName)
    {
        if(!exitFile(fileName)) return null;
        // The open happens before the try block, so a failure to open is thrown to the caller
        // rather than returned as null.
        FileStream pFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read); 
        try
        {
            byte[] pReadByte = new byte[pFileStream.Length];
            //不要相信官方文档，宝宝亲自验证，这个Read虽然会返回读了多少字节，但是不一定全部读完，会有意外
            int readLen = 0;
            while (readLen < pReadByte.Length)
            {
                int n = pFileStream.Read(pReadByte, readLen, pReadByte.Length - readLen);
                if (n <= 0) break;
                readLen += n;
            }
            return pReadByte;
        }
        catch
        {
            return null;
        }
        finally
        {
            // Runs on both the success path and the null-returning path, so the stream is released
            // either way.
            if (pFileStream != null)
                pFileStream.Close();
        }
    }

    /// <summary>
    /// Loads a Texture2D from the Resources path url1 and writes it as PNG bytes to the disk path
    /// url2. It does nothing when url2 already exists.
    /// </summary>
    public static void writePng(string url1, string url2)
    {
        if (exitFile(url2)) return;
        Texture2D texture = Resources.Load<Texture2D>(url1);
        byte[] bytes = texture.EncodeToPNG();
        FileStream stream = new FileStream(url2, FileMode.CreateNew, FileAccess.Write);
        BinaryWriter writer = new BinaryWriter(stream);
        writer.Write(bytes, 0, bytes.Length);
        writer.Close();
        stream.Close();
    }
    /** 获得一个文件是否存在 */
    public static bool exitFile(string path)
    {
        if (flag1)
            return File.Exists(path);
        try
        {
            var file = new FileInfo(path);
            return file.Exists;
        }catch(Exception){
            return false;
        }
    }
    /// <summary>
    /// Never touches the disk. It only reports whether path contains SandyLuaUtil._cachePath as a
    /// substring.
    /// </summary>
    public static bool exitFile2(string path)
    {
        if(path.IndexOf(SandyLuaUtil._cachePath) != -1) return true;
        return false;
    }
    public static bool exitDir(string path)
    {
        if (flag1)
            return Directory.Exists(path);
        try
        {
            var file = new DirectoryInfo(path);
            return file.Exists;
        }catch(Exception){
            return false;
        }
    }
    /**
    * 创建一个文件，并且写入数据
    * path：创建文件的路径
    * info：需要写入文件中的数据
    * append: 是否以追加模式写入文件
    * exist: 文件存在的话就不写入了
    */
    public static void CreateFile(string path, string info,bool append = false,bool exist = false)
    {
        // Missing parent directories are created first. When the file exists, exist=true leaves it
        // untouched and takes priority over append; otherwise append chooses between AppendText
        // and CreateText, which truncates the file. Any exception is only logged.
        try
        {
            StreamWriter sw;
            FileInfo t = new FileInfo(path);
            if (!t.Exists)
            {
                if (!t.Directory.Exists)
                {
                    Directory.CreateDirectory(t.Directory.FullName);
                }
                sw = t.CreateText();
            }
            else
            {
                if(exist) return;
                if (append)
                {
                     sw = t.AppendText();
                }
                else
                {
                    sw = t.CreateText();
                }
            }
            // WriteLine adds a line terminator, so CreateFile(path, string.Empty) leaves a file
            // that holds just a newline.
            sw.WriteLine(info);
            sw.Close();
            sw.Dispose();
        }
        catch (Exception)
        {
            SandyDebug.LogWarning(new object[]{"createfile error",path});
        }
    }
    
    public static long getFileSize(string path)
    {
        FileInfo fi = new FileInfo(path);
        if(fi.Exists){
            return fi.Length;
        }
        return 0;
    }
    /// <summary>
    /// Returns 0 for a missing file. Otherwise the byte length is divided in long arithmetic and
    /// converted back to int through ConvertUtils.
    /// </summary>
    public static int getFileSizeByK(string path)
    {
        FileInfo fi = new FileInfo(path);
        if(fi.Exists){
            long ret = fi.Length / ConvertUtils.intToLong(1024);
            return ConvertUtils.longToInt(ret);
        }
        return 0;
    }

    /// <summary>
    /// File.Create truncates an existing file before the bytes are written. Missing directories are
    /// built through createDirectory, and any exception is logged and swallowed.
    /// </summary>
    public static void CreateFileByByte(string path, byte[] b)
    {
        try
        {
            FileInfo t = new FileInfo(path);
            if (!t.Directory.Exists)
            {
                createDirectory(t.Directory.FullName);
            }
            FileStream fs1 = File.Create(path);
	        fs1.Write(b, 0, b.Length);
	        fs1.Close();
        }
        catch (Exception e)
        {
            SandyDebug.LogWarning(new object[]{e.ToString()});
        }
    }
    /**
     * 读取文本文件里的内容
     */
    public static string LoadFile(string path)
    {
        // Only the open is guarded: a missing or unopenable file yields string.Empty and a log
        // line.
        StreamReader sr = null;
        try
        {
            sr = File.OpenText(path);
        }
        catch (Exception )
        {
            //路径与名称未找到文件则直接返回空
            SandyDebug.Log(new object[]{"path not exist,",path});
            return string.Empty;
        }
        string info = sr.ReadToEnd();
        sr.Close();
        sr.Dispose();
        return info;
    }
    /// <summary>
    /// 根据文件路径删除文件
    /// </summary>
    /// <param name="path"></param>
    public static bool DeleteFile(string path)
    {
        // Returns true only when the file existed and was deleted. A missing file, or an exception
        // during the delete, returns false.
        try
        {
            FileInfo t = new FileInfo(path);
            if (t.Exists)
            {
                File.Delete(path);
                SandyDebug.loadLog(new object[]{"path DeleteFile,", path});
                return true;
            }else{
                SandyDebug.Log(new object[]{"path not exist,", path});
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.LogWarning(ex.Message);
        }
        return false;
    }
    /// <summary>
    /// Files are deleted before subdirectories are recursed into, so each directory is empty when
    /// Directory.Delete runs on it. With onlyDelFile=true, only the top-level files go;
    /// subdirectories and path itself stay. The first exception stops the rest of the work and is
    /// only logged.
    /// </summary>
    public static void DeleteDir(string path,bool onlyDelFile = false)
    {
        try
        {
            String[] testString = Directory.GetFiles(path);
            String sPath = String.Empty;
		    for (int i = 0; i < testString.Length; i++)
		    {
			    sPath = testString[i];
                File.Delete(sPath);
		    }
            if(!onlyDelFile){
                testString = Directory.GetDirectories(path);
                for (int i = 0; i < testString.Length; i++)
		        {
		            sPath = testString[i];
                    // The recursive call uses the default onlyDelFile=false, so every nested
                    // directory is removed completely.
                    DeleteDir(sPath);
		        }
                Directory.Delete(path);
            }
            SandyDebug.Log(new object[]{"DeleteDir",path});
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.LogWarning(ex.Message);
        }
    }

    public static void openFole(string s)
    {
        Process.Start(s);
    }

    public static void createDirectory(string s)
    {
        DirectoryInfo dir = new DirectoryInfo(s);

        //创建路径
        if (!File.Exists(s))
        {
            if (!Directory.Exists(dir.Parent.FullName))
            {
                Directory.CreateDirectory(dir.Parent.FullName);
                // After creation, the directory attribute is set and the ReadOnly bit is then
                // cleared from the parent; the same two steps are applied to s below.
                File.SetAttributes(dir.Parent.FullName, FileAttributes.Directory);
                File.SetAttributes(dir.Parent.FullName, File.GetAttributes(dir.Parent.FullName) & ~FileAttributes.ReadOnly);
            }
            Directory.CreateDirectory(dir.FullName);
            File.SetAttributes(dir.FullName, FileAttributes.Directory);
            File.SetAttributes(dir.FullName, File.GetAttributes(dir.FullName) & ~FileAttributes.ReadOnly);
        } 
    }

    /// <summary>
    /// args are extensions with their dot, such as ".lua". They are matched by exact string
    /// equality against FileInfo.Extension, so ".LUA" does not match ".lua". With no args, every
    /// file is listed. A null or empty path, or a missing directory, returns the cleared list.
    /// </summary>
    public static ArrayList getAllFile(string path,params object[] args)
    {
        allFile_a.Clear();
        if (string.IsNullOrEmpty(path))
        {
            return allFile_a;
        }
        DirectoryInfo dir = new DirectoryInfo(path);
        if (!dir.Exists)
        {
            return allFile_a;
        }
        ArrayList tp = new ArrayList();
        if(args.Length == 1)
        {
            tp.Add(args[0]);
            ListFiles(dir, tp);
        }
        else
        {
            for(int i=0;i<args.Length;i++)
            {
                tp.Add(args[i]);
            }
            ListFiles(dir, tp);
        }
        return allFile_a;
    }
    /// <summary>
    /// Depth-first: a directory's files are added before the files of its subdirectories. Any name
    /// containing ".meta" is excluded, including a name such as "x.meta.txt".
    /// </summary>
    private static void ListFiles(DirectoryInfo info, ArrayList tp)
    {
        if (!info.Exists)
        {
            return;
        }
        FileInfo[] files = info.GetFiles();
        for(int i=0;i<files.Length;i++)
        {
            FileInfo file = files[i];
            if(tp.Count > 0)
            {
                if(tp.IndexOf(file.Extension) != -1 && file.Name.IndexOf(".meta") == -1)
                {
                    allFile_a.Add(file);
                }
            }
            else if (file.Name.IndexOf(".meta") == -1)
            {
                allFile_a.Add(file);
            }
        }
        DirectoryInfo[] dirs = info.GetDirectories();
        for(int i=0;i<dirs.Length;i++)
        {
            ListFiles(dirs[i], tp);
        }
    }
    /// <summary>
    /// Fills the same allFile_a with DirectoryInfo items in pre-order, each directory before its
    /// children, without the root. This wipes any listing from getAllFile.
    /// </summary>
    public static ArrayList getAllDirectory(string path)
    {
        allFile_a.Clear();
        if (string.IsNullOrEmpty(path))
        {
            return allFile_a;
        }
        DirectoryInfo dir = new DirectoryInfo(path);
        if (!dir.Exists)
        {
            return allFile_a;
        }
        listDirectory(dir);
        return allFile_a;
    }
    private static void listDirectory(DirectoryInfo di)
    {
        DirectoryInfo[] dirs = di.GetDirectories();
        for(int i =0;i < dirs.Length;i++)
        {
            allFile_a.Add(dirs[i]);
            listDirectory(dirs[i]);
        }
    }
    public static string getDesktopPath()
    {
        //获取桌面路径
        string url = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
        return url;
    }
    /// <summary>
    /// 拷贝文件
    /// </summary>
    /// <param name="f1"></param>
    /// <param name="f2"></param>
    public static void copyFile(string f1,string f2)
    {
        // The copy overwrites f2. A missing source only logs a warning, and the target directory
        // is created when needed.
        FileInfo file = new FileInfo(f1);
        if(file.Exists){
            FileInfo f = new FileInfo(f2);
            if (!f.Directory.Exists)
            {
                createDirectory(f.Directory.FullName);
            }
            file.CopyTo(f2,true);
        }else{
            UnityEngine.Debug.LogWarning("copyFile,not find," + f1);
        }
    }

    /// <summary>
    /// Files and directories whose name StringUtils.isChinaChar flags are skipped. With
    /// include=true, only files whose extension is in copyFileExt_a are processed. isMove moves
    /// files instead of copying them, and File.Move throws if the target exists. The copy path
    /// overwrites. Source directories remain after a move.
    /// </summary>
    public static void CopyDirectory(string sourcePath, string destinationPath,bool isMove = false,bool include = true)
    {
        DirectoryInfo info = new DirectoryInfo(sourcePath);
        if(!info.Exists) return;
        DirectoryInfo destination = new DirectoryInfo(destinationPath);
        if (!destination.Exists)
        {
            Directory.CreateDirectory(destinationPath);
        }
        foreach (FileSystemInfo fsi in info.GetFileSystemInfos())
        {
            if(StringUtils.isChinaChar(fsi.Name)) continue;
            string destName = Path.Combine(destinationPath, fsi.Name);
            // The FileInfo only normalises the combined path into its full form; it is used for
            // directory entries too.
            FileInfo file = new FileInfo(destName);
            destName = file.FullName;

            if (fsi is FileInfo)
            {
                if(include)
                {
                    if(copyFileExt_a.IndexOf(Path.GetExtension(fsi.FullName).ToLower()) == -1)
                    {
                        continue;
                    }
                }
                if (isMove)
                {
                    File.Move(fsi.FullName, destName);
                }
                else
                {
                    File.Copy(fsi.FullName, destName, true);
                }
            }
            else
            {
                // The target subdirectory is created even when the filter lets no file into it.
                Directory.CreateDirectory(destName);
                CopyDirectory(fsi.FullName, destName,isMove,include);
            }
		}
    }
    /// <summary>
    /// DeleteFile and CreateFile leave a file holding one newline. The writer then appends in
    /// UTF-8, so the output begins with that empty line, followed by one line per item in a.
    /// </summary>
    public static void writeLines(List<string> a,string outpath)
    {
        SandyIO.DeleteFile(outpath);
        SandyIO.CreateFile(outpath,string.Empty);
        using (StreamWriter sw = new StreamWriter(outpath, true, System.Text.Encoding.UTF8))
        {
            for(int i=0;i<a.Count;i++)
            {
                sw.WriteLine(a[i]);
            }
        }
    }

    public static void changeDictName(string s1,string s2)
    {
        DirectoryInfo info = new DirectoryInfo(s1);
        if (info.Exists)
        {
            DirectoryInfo destination = new DirectoryInfo(s2);
            // Runs only when s1 exists. Directory.Move throws when s2 already exists, and that
            // exception reaches the caller.
            Directory.Move(info.FullName, destination.FullName);
        }
    }

    /// <summary>
    /// Off Windows the command is run by /bin/sh -c; on Windows cmd /k keeps the
    /// shell open after running it. The wait is capped at 3000 ms and a still-running process is
    /// returned.
    /// </summary>
    public static Process runCmd(string cmd,bool showWin = false)
    {
        ProcessStartInfo ps = null;
        if(!ToolUtils.isWinPlayer())
        {
            ps = new ProcessStartInfo("/bin/sh",new string[] { "-c", cmd });
        }
        else
        {
            ps = new ProcessStartInfo("C:\\Windows\\System32\\cmd.exe", "/k "+cmd);
        }
        // With showWin true, the process opens through the shell with a visible window and no
        // redirection. With showWin false, it runs hidden with stdout and stderr redirected.
        ps.CreateNoWindow = !showWin; //启用Shell命令 
        ps.UseShellExecute = showWin;//禁用时让cmd不在一个新窗口 
        ps.RedirectStandardOutput = !showWin; // 重定向输出流 
        ps.RedirectStandardError = !showWin;
        Process p = Process.Start(ps);//添加进程数据 
        // The empty handlers let the asynchronous reads consume the redirected output without
        // keeping it.
        p.OutputDataReceived += delegate(object sender, DataReceivedEventArgs e)
        {
        };
        p.ErrorDataReceived += delegate(object sender, DataReceivedEventArgs e)
        {
        };
        // BeginOutputReadLine throws InvalidOperationException when output is not redirected
        // (showWin true), and the empty catch absorbs it.
        try
        {
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
        }
        catch(Exception)
        {
        }
        p.WaitForExit(3000);
        return p;
    }
    /// <summary>
    /// Does nothing on Windows. Elsewhere it passes strShellPath to /bin/sh as its arguments, reads
    /// all of stdout into the log, then waits with no time limit.
    /// </summary>
    public static void runShell(string strShellPath)
    {
        if(!ToolUtils.isWinPlayer())
        {
            Process process = new Process();

		    process.StartInfo.FileName = "/bin/sh";
            process.StartInfo.Arguments = strShellPath;
		    process.StartInfo.RedirectStandardError = true;
		    process.StartInfo.RedirectStandardOutput = true;
		    process.StartInfo.CreateNoWindow = true;//CreateNoWindow=true时，不能设置UseShellExecute=true
		    process.StartInfo.UseShellExecute = false;
		
		    process.Start();
		    SandyDebug.Log(new object[]{process.StandardOutput.ReadToEnd()});
		    process.WaitForExit();
		    process.Close();
        }
    }

    /// <summary>
    /// Off Windows, cmd is passed to /bin/sh as its arguments. On Windows, the named executable
    /// receives cmd as its arguments. Unlike runCmd, this waits with no time limit.
    /// </summary>
    public static Process runCmdTortoiseSvn(string cmd)
    {
        ProcessStartInfo ps = null;
        if(!ToolUtils.isWinPlayer())
        {
            ps = new ProcessStartInfo("/bin/sh",cmd);
        }
        else
        {
            ps = new ProcessStartInfo("TortoiseProc.exe", cmd);
        }
        ps.CreateNoWindow = true; //启用Shell命令 
        ps.UseShellExecute = false;//禁用时让cmd不在一个新窗口 
        ps.RedirectStandardOutput = true; // 重定向输出流 
        ps.RedirectStandardError = true;
        Process p = Process.Start(ps);//添加进程数据 
        p.BeginOutputReadLine();
        p.BeginErrorReadLine();
        p.WaitForExit();
        return p;
    }
    
    /// <summary>
    /// Returns before the data is written. s is ASCII-encoded, so any non-ASCII character becomes
    /// '?'. The bytes are appended through BeginWrite, and writeSyncFileEnd completes the write and
    /// closes the stream.
    /// </summary>
    public static void writeSyncFile(string s, string path)
    {
        object a = s as object;
        byte[] byteArray = System.Text.Encoding.ASCII.GetBytes(a.ToString());

        FileStream fs = new FileStream(path, FileMode.Append, FileAccess.Write);
        fs.BeginWrite(byteArray, 0, byteArray.Length, new AsyncCallback(writeSyncFileEnd), fs);
    }

    static void writeSyncFileEnd(IAsyncResult asr)
    {
        // AsyncState is the FileStream handed to BeginWrite, so the using block disposes that
        // stream once EndWrite returns.
        using (Stream stream = asr.AsyncState as Stream)
        {
            stream.EndWrite(asr);
            stream.Close();
        }
    }
    #region 同步函数
    /// <summary>
    /// A missing file is first created through CreateFile, which writes a newline. The UTF-8 bytes
    /// then overwrite from offset 0, and SetLength trims the file to their count. For example, old
    /// content "abcdefghij" followed by writeFile("xy") leaves exactly "xy".
    /// </summary>
    public static void writeFile(string s, string path)
    {
        FileInfo t = new FileInfo(path);
        if (!t.Exists)
        {
            CreateFile(path,string.Empty);
        }
        FileStream fs = new FileStream(path, FileMode.Open);
        byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(s);
        fs.Write(byteArray, 0, byteArray.Length);
        fs.SetLength(byteArray.Length);
        fs.Close();
    }
    /// <summary>
    /// Returns string.Empty for a missing file; otherwise returns the full text, decoded as UTF-8.
    /// </summary>
    public static string readFile(string path){
        FileInfo t = new FileInfo(path);
        if(!t.Exists){
            return string.Empty;
        }
        return File.ReadAllText(path,System.Text.Encoding.UTF8);
    }
    #endregion


    public static void openfile(string url)
    {
        ProcessStartInfo pi = new ProcessStartInfo(url);
        Process.Start(pi);
    }
    public static string getFileCRC(string clientURL)
    {
        CRC.Crc32 crc32 = new CRC.Crc32();     
        String hash = crc32.createCRC(clientURL); 
        return hash;
    }
}
