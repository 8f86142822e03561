/*
 * Runs a native download through XCurl and reports its progress to an IListener. StartDownload has
 * the native task write to outPath plus ".tmp", then starts a coroutine that polls the task once
 * per frame. When the task finishes, the temp file is moved to outPath and a second coroutine
 * computes its CRC32. That value is compared with the public Crc string before the listener hears
 * of success or of a bad CRC.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using ElviLix;

public class XCurlDownloader : MonoBehaviour
{
    public interface IListener
    {
        void OnStart(uint taskId);
        void OnFinish(uint taskId);
        void OnCancelled(uint taskId);
        void OnError(uint taskId, int curlCode, int httpCode);

        /// <summary>
        /// 回调
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="currSize"></param>
        /// <param name="totalSize"></param>
        /// <param name="speed">单位：字节，1000是一般进位Kb，1024是一般进位Mb</param>
        void OnProgress(uint taskId, long currSize, long totalSize, long speed);
        
        void OnPatchCrcInvalid(string filename);
    }

    /// <summary>
    /// May be null; every callback site checks for null before calling it.
    /// </summary>
    private IListener mListener;
    public IListener Listener
    {
        get { return mListener;}
        set { mListener = value;}
    }

    private Coroutine cor = null;

    private string tmp_localPath;

    private string localPath;
    
    private string fileName;
    
    /// <summary>
    /// Creates missing parent folders first by recursing up to the first one that exists.
    /// </summary>
    private void CreateDirectories(DirectoryInfo dir)
    {
        if (!dir.Parent.Exists)
            CreateDirectories(dir.Parent);
        dir.Create();
    }

    public uint StartDownload(string url, string postData, int timeout, List<string> headers, string outPath)
    {
        try
        {
            // Any failure to create the folder is ignored, and the native task still receives the
            // path as given.
            CreateDirectories(new DirectoryInfo(Path.GetDirectoryName(outPath)));
        }
        catch (Exception)
        {

        }
        this.tmp_localPath = outPath + ".tmp";
        
        localPath = outPath;
        // Keeps the output's base name for OnPatchCrcInvalid; for example, "/p/data.zip" gives
        // "data".
        fileName = StringUtils.getNameByURL(outPath);
        SandyDebug.loadLog("XCurlDownloader DownloadPatch", url, tmp_localPath);
        uint taskId = XCurl.CreateDownloadTask(url, postData, timeout, tmp_localPath);

        // Headers are added after the task is created and before it is started.
        if (headers != null)
        {
            foreach (var header in headers)
            {
                XCurl.AddHttpHeader(taskId, header);
            }
        }

        XCurl.StartDownloadTask(taskId);
        // isDownloading stays true while cor is set; CancelDownload or a successful finish resets it.
        this.cor = StartCoroutine(this.UpdateDownloadState(taskId));

        return taskId;
    }
	
	//是否下载
	public bool isDownloading()
	{
		if( cor != null)
		{
			return true;
		}
		return false;
	}

    public void CancelDownload(uint taskId)
    {
        XCurl.CancelDownloadTask(taskId);
        if (this.cor != null)
        {
            StopCoroutine(this.cor);
        }
        this.cor = null;
    }

    private IEnumerator UpdateDownloadState(uint taskId)
    {
        // startNotified makes OnStart fire once. lastCurlErrorCode makes OnError fire only when
        // the curl code differs from the one last seen.
        bool startNotified = false;
        int lastCurlErrorCode = 0;

        // Ring of the last five speed samples in bytes per second. All slots start at 0, so a
        // first sample of 500000 is reported as an average of 100000.
        long[] speeds = new long[5];
        long speedIndex = 0;
        long lastSize = -1;

        var sw = Stopwatch.StartNew();
        while (true)
        {
            // Waits one frame before each poll, so the first status read happens on the frame
            // after the start.
            yield return null;

            var task = XCurl.GetTaskInfo(taskId);

            if (!startNotified && task.started == 1)
            {
                if (mListener != null)
                    mListener.OnStart(taskId);

                startNotified = true;
            }

            // A cancelled value of 2 ends polling after OnCancelled is called.
            if (task.cancelled == 2)
            {
                if (mListener != null)
                    mListener.OnCancelled(taskId);

                yield break;
            }

            if (task.finished == 1)
            {
                try
                {
                    // A failed move is ignored. CheckCrc then finds no file and leaves downfileCrc
                    // unchanged, and the comparison below decides the outcome.
                    System.IO.File.Move(tmp_localPath, localPath);
                }
                catch (System.Exception)
                {
                    
                }
                // Waits until the chunked CRC pass has finished before comparing.
                yield return StartCoroutine(CheckCrc(localPath));
                SandyIO.DeleteFile(tmp_localPath);
                // The comparison is an exact string match against Crc. On a mismatch the task is
                // cancelled, the file is deleted and OnPatchCrcInvalid receives the base name.
                if (downfileCrc != Crc)
                {
                    SandyLuaIO.gameFullBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "XCurlDownloader.crc1", string.Empty, string.Empty);
                    SandyDebug.Log("XCurlDownloader crc error", downfileCrc, Crc, localPath);

                    CancelDownload(taskId);
                    SandyIO.DeleteFile(localPath);
                    if (mListener != null)
                        mListener.OnPatchCrcInvalid(fileName);
                    yield break;
                }

                this.cor = null;
                if (mListener != null)
                {
                    SandyLuaIO.gameFullBehaviourReport(ElviLix.GameCustomBehaviourEventContants.behEvt_enterGame, "XCurlDownloader.m_UpdateListener", string.Empty, string.Empty);
                    mListener.OnFinish(taskId);
                }

                yield break;
            }

            // While started is 1, the stored code is reset on every poll, so a nonzero curlCode
            // triggers OnError on each frame.
            if (task.started == 1)
            {
                lastCurlErrorCode = 0;
            }

            if (task.curlCode != lastCurlErrorCode)
            {
                lastCurlErrorCode = task.curlCode;

                if (mListener != null)
                {
                    SandyDebug.Log("XCurlDownloader error", task.curlCode, task.httpCode); 
                    mListener.OnError(taskId, task.curlCode, task.httpCode);
                }
            }

            // The first poll sets the baseline, so the first size delta is 0.
            if (lastSize < 0)
            {
                lastSize = task.currSize;
            }

            long sizeDelta = task.currSize - lastSize;
            
            // A sample is taken at most about every 200 ms, computed as bytes since the last
            // sample times 1000 divided by the elapsed milliseconds. For example, 100000 bytes in
            // 250 ms gives 400000 bytes per second.
            if (sw.ElapsedMilliseconds >= 200)
            {
                lastSize = task.currSize;
                speeds[speedIndex] = sizeDelta * 1000 / sw.ElapsedMilliseconds;
                speedIndex = (speedIndex + 1) % 5;
                long speed = (speeds[0] + speeds[1] + speeds[2] + speeds[3] + speeds[4]) / 5;

                sw.Reset();
                sw.Start();
                
                if (mListener != null)
                {
                    mListener.OnProgress(taskId, task.currSize, task.totalSize, speed);
                }
            }
        }
    }

    /// <summary>
    /// Reads the file in 2 MB chunks and yields one frame after each chunk. A 5 MB file takes three
    /// reads plus a final empty read. A missing file leaves downfileCrc unchanged.
    /// </summary>
    private IEnumerator CheckCrc(string patch)
    {
        if (!File.Exists(patch))
        {
            yield break;
        }
        int size = 2 * 1024 * 1024;
        byte[] bytes = new byte[size];

        m_CurrentStream = new FileStream(patch, FileMode.Open, FileAccess.Read);

        CRC32 crc32 = new CRC32();
        int bytesRead = 0;
        while ((bytesRead = m_CurrentStream.Read(bytes, 0, size)) > 0)
        {
            crc32.Update(bytes, bytesRead);
            yield return null;
        }
        m_CurrentStream.Close();
        m_CurrentStream = null;
        
        downfileCrc = crc32.Final();
    }
    
    /// <summary>
    /// Holds the open file only while CheckCrc runs, and is null otherwise.
    /// </summary>
    private FileStream m_CurrentStream;
    private string downfileCrc;

    /// <summary>
    /// Expected checksum, set by the caller and compared as a string with the result of
    /// CRC32.Final.
    /// </summary>
    public string Crc;
}
