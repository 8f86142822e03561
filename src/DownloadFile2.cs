/*
 * Runs a worker loop that takes queued download jobs one at a time and streams each HTTP resource
 * into a local file. It resumes from the file's current length with a Range request. Other threads
 * push jobs as ArrayLists under a lock on downs. HandleLog polls every 100 ms, and download starts
 * a job only while no other job is marked as started. Progress, completion and errors go out as
 * RequestMessage objects pushed onto the queues carried in each job. checkTimeout, which is called
 * from outside, fails a job whose byte count stops changing. After a transfer ends, the file must
 * pass an optional CRC check and a minimum size before completion is reported, and reportError
 * resets the worker through stop.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.IO;
using System.Collections;

public class DownloadFile2 : ThreadBase
{
    /// <summary>
    /// Message queues of the current job, taken from job slots 2, 3 and 4; stop does not clear
    /// them.
    /// </summary>
    private RequestMessageQueue progressCall;
    private RequestMessageQueue completeCall;
    private RequestMessageQueue errorCall;
    public int downThreadIndex;
    private string clientURL;
    /// <summary>
    /// Percentage from 0 to 100 of count over FileLength.
    /// </summary>
    public float progress;
    public Exception error;
    /// <summary>
    /// Expected checksum, compared with the CRC.Crc32 result of the finished file; an empty value
    /// skips the check.
    /// </summary>
    private string crc;
    private string httpURL = string.Empty;
    /// <summary>
    /// Pending jobs, read and changed under lock(downs); each holds url, local path, progress
    /// queue, complete queue, error queue and crc, in that order.
    /// </summary>
    private List<ArrayList> downs = new List<ArrayList>();
    /// <summary>
    /// Byte offset the transfer resumes from, which is the existing file length; it drops to 0 when
    /// the server ignores the range.
    /// </summary>
    private long sPosstion;
    /// <summary>
    /// Expected total size of the file: the response length plus sPosstion.
    /// </summary>
    private long FileLength;
    /// <summary>
    /// Bytes now in the local file, including the part that was already there before resuming.
    /// </summary>
    public long count;
    private int CompletedLength;
    private HttpWebRequest myRequest;
    private HttpWebResponse webResponse;
    private FileStream FStream;
    private Stream myStream;
    /// <summary>
    /// True while a job is active; download returns at once while it is set, so jobs never overlap.
    /// </summary>
    public bool startDownBool;
    /// <summary>
    /// Seconds when the current request began; 0 means no active request.
    /// </summary>
    private double startTime;
    private bool _stop;
    private int retry;
    private bool isrun;
    /// <summary>
    /// Value of count seen at the previous checkTimeout call.
    /// </summary>
    private long count2;
    /// <summary>
    /// Number of checkTimeout calls in a row that saw count unchanged.
    /// </summary>
    private int count_same_n;
    /// <summary>
    /// Url of the current job; it is cleared on completion, on error and by a matching stopload.
    /// </summary>
    private string tmp_url = string.Empty;

    public DownloadFile2()
    {
        isrun = true;
    }

    /// <summary>
    /// Resets retry and then fully stops the current job.
    /// </summary>
    private void stopAndClear()
    {
        retry = 0;
        stop();
    }

    /// <summary>
    /// Fails the job after five calls in a row that find count unchanged, so the real limit depends
    /// on how often the caller runs this. For example, if called once per second and the bytes
    /// stall at 4096, the fifth unchanged call reports a timeout. While no request is active, every
    /// counter is simply held at zero.
    /// </summary>
    public void checkTimeout()
    {
        if (killed)
            return;

        if (startDownBool)
        {
            if (startTime > 0)
            {
                if (count2 == count)
                {
                    count_same_n++;
                    if (count_same_n >= 5)
                    {
                        //超时
                        startTime = 0;
                        this.trace("down timeout", httpURL);
                        // The partial file is kept (del is false), so the bytes already on disk
                        // remain for a later job.
                        reportError(false);
                    }
                }
                else
                {
                    count_same_n = 0;
                }
                count2 = count;
            }
            else
            {
                //没有开启下载
                count = 0;
                count_same_n = 0;
                count2 = 0;
            }
        }
    }

    /// <summary>
    /// Installed as the process-wide ServicePointManager callback; it accepts a server certificate
    /// only when no SSL policy errors are reported.
    /// </summary>
    private bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
    {
        return errors == SslPolicyErrors.None;
    }

    /// <summary>
    /// Reads the pending count without taking the lock.
    /// </summary>
    public int getDownTotal()
    {
        return this.downs.Count;
    }

    public void push(ArrayList dd)
    {
        lock (downs)
        {
            downs.Add(dd);
        }
    }

    /// <summary>
    /// Thread entry point. Each pass runs at most one job synchronously and then sleeps 100 ms; the
    /// loop ends when isrun turns false or the thread field is null.
    /// </summary>
    public void HandleLog()
    {
        isrun = true;
        while (isrun)
        {
            if (thread == null)
                return;
            download();
            System.Threading.Thread.Sleep(100);
        }
    }

    /// <summary>
    /// Runs one whole job on the worker thread: dequeue, open or create the file, request from the
    /// resume offset, copy the body in 512-byte blocks, then check and report.
    /// </summary>
    private void download(ArrayList all = null)
    {
        if (startDownBool)
            return;
        if (downs.Count == 0)
            return;
        // Closes and resets anything left by the previous job before the next job's values are
        // filled in; stop also clears startDownBool, which is set again below.
        this.stop();
        ArrayList args = null;
        lock (downs)
        {
            if (downs.Count > 0)
            {
                args = downs[0];
                downs.RemoveAt(0);
            }
        }
        
        if (args == null)
            return;
        error = null;
        startDownBool = true;
        _stop = false;
        // A null url, path or crc slot leaves the empty value that stop set, while a null queue
        // slot keeps the previous job's queue.
        if (args[0] != null)
            httpURL = args[0].ToString();
        if (args[1] != null)
            clientURL = args[1].ToString();
        if (args[2] != null)
            progressCall = args[2] as RequestMessageQueue;
        if (args[3] != null)
            completeCall = args[3] as RequestMessageQueue;
        if (args[4] != null)
            errorCall = args[4] as RequestMessageQueue;
        if (args[5] != null)
            crc = args[5].ToString();
        tmp_url = httpURL;

        this.trace("DownloadFile2:" + downThreadIndex, downs.Count, httpURL, "/client:" + clientURL);
        try
        {
            // A file over 10 bytes is treated as partial data to resume, while smaller files (such
            // as the line break CreateFile writes) are replaced. For example, an existing
            // 4096-byte file gives sPosstion 4096 and a request starting at byte 4096.
            if (System.IO.File.Exists(this.clientURL) && getFileSize(clientURL) > 10)
            {
                this.trace("DownloadFile2: Exists", httpURL);
                this.FStream = System.IO.File.OpenWrite(this.clientURL);
                this.sPosstion = FStream.Length;
                // OpenWrite starts at position 0, so seeking sPosstion from Current lands at the
                // end of the file.
                this.FStream.Seek(this.sPosstion, SeekOrigin.Current);
            }
            else
            {
                this.DeleteFile(clientURL);
                this.trace("DownloadFile2: create new", httpURL);
                this.CreateFile(clientURL);
                this.FStream = System.IO.File.OpenWrite(this.clientURL);
                this.sPosstion = 0L;
            }
        }
        catch (Exception ioEx)
        {
            // A file that cannot be opened or created is deleted and reported as an error.
            this.trace("file error3", httpURL, ioEx);
            error = ioEx;
            retryDown(true);
            return;
        }

        try
        {
            
            // Counters start from zero so checkTimeout judges only this request.
            count2 = 0;
            count_same_n = 0;
            count = 0;

            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

            // A non-zero startTime tells checkTimeout that a request is active.
            startTime = getNowSecond();
            myRequest = (HttpWebRequest)HttpWebRequest.Create(httpURL);
            myRequest.ProtocolVersion = HttpVersion.Version10;
            myRequest.AllowAutoRedirect = false;
            myRequest.Accept = "*/*";
            myRequest.Headers.Add("Accept-Language", "zh-cn");
            myRequest.Headers.Add("Accept-Encoding", "identity");
            myRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.1.4322)";
            myRequest.KeepAlive = true;
            myRequest.Timeout = 300000;
            myRequest.Method = "GET";
            myRequest.Proxy = null;
            // sPosstion is never negative here, so a Range header is always sent, starting at byte
            // 0 for a new file.
            if (this.sPosstion >= 0)
            {
                this.myRequest.AddRange((int)sPosstion);
            }
            webResponse = (HttpWebResponse)myRequest.GetResponse();
            // A full response instead of 206 Partial Content means the body starts at byte 0, so
            // the existing bytes are discarded; otherwise the file would hold the start twice.
            if (sPosstion > 0 && webResponse.StatusCode != HttpStatusCode.PartialContent)
            {
                this.FStream.SetLength(0);
                this.FStream.Seek(0, SeekOrigin.Begin);
                sPosstion = 0;
            }
            // ContentLength is -1 when the server sends no length. The total is then taken as
            // 1000000 for progress and replaced by the bytes actually read once the stream ends.
            this.FileLength = webResponse.ContentLength;
            bool lengthUnknown = FileLength == -1;
            if (FileLength == -1)
            {
                FileLength = 1000000;
            }
            trace("DownloadFile2:", FileLength, sPosstion, _stop, httpURL);
            // Turns the response length into the whole file size; for example, resuming at 4096
            // with 6000 bytes to come gives 10096.
            FileLength += sPosstion;
            myStream = webResponse.GetResponseStream();
            byte[] bytes = new byte[512];
            // count is 0 after the reset, so it starts at sPosstion and progress includes the
            // bytes already on disk.
            if (count <= 0)
            {
                count += sPosstion;
            }
            client_DownloadProgressChanged();

            // Stops at end of stream or as soon as stop sets _stop.
            while (!_stop && (CompletedLength = myStream.Read(bytes, 0, 512)) > 0)
            {
                try
                {
                    this.FStream.Write(bytes, 0, CompletedLength);//读取并写入stream
                }
                catch (Exception)
                {
                    //写入文件失败
                    retryDown(false);
                    // A failed write is reported without deleting the file.
                    return;
                }
                count += CompletedLength;
                this.client_DownloadProgressChanged();
            }
            if (lengthUnknown && !_stop)
            {
                FileLength = count;
            }


        }
        catch (Exception error)
        {
            // After killThread nothing is reported.
            if (killed)
                return;
            string exceptionMessage = error.ToString();
            // An exception text containing "Satisfiable" (HTTP 416) comes when the range starts at
            // or past the end. The existing file is then taken as the whole resource and sent
            // through the completion checks.
            if (exceptionMessage.IndexOf("Satisfiable")!=-1)
            {
                FileLength = sPosstion;
                count = sPosstion;
                client_DownloadFileCompleted();
                return;
            }
            this.trace(error.ToString());

            this.error = error;
            retryDown();
            return;
        }
        // A stopped transfer reports nothing: neither completion nor error.
        if (!_stop)
        {
            this.client_DownloadFileCompleted();
        }
    }

    /// <summary>
    /// Seconds counted from DateTime tick zero in local time; the value is only checked against 0.
    /// </summary>
    private double getNowSecond()
    {
        return new TimeSpan(System.DateTime.Now.Ticks).TotalMilliseconds / 1000;
    }

    void client_DownloadProgressChanged()
    {
        // For example, count 5000 of FileLength 10000 gives 50; a message is pushed after every
        // 512-byte block.
        progress = (float)((double)count / (double)FileLength * 100);
        if (progressCall != null)
            progressCall.push(new RequestMessage(this, progress));

    }
    /// <summary>
    /// Rejects a zero length or count, then requires the rounded percentage to reach 100. For
    /// example, 9990 of 10000 gives progress 99, then 0.99 and 99, which is reported as an error
    /// with the partial file kept. 10100 of 10000 gives 101 and is accepted.
    /// </summary>
    void client_DownloadFileCompleted() //当下载完毕触发该事件
    {
        if (killed)
            return;
        if (FileLength == 0 || count == 0)
        {
            this.trace("file error2", httpURL);
            retryDown(true);
            return;
        }
        progress = (int)((double)count / (double)FileLength * 100);
        var tmp = 0.0;
        tmp = Math.Round(Convert.ToDouble(progress) / Convert.ToDouble(100), 2);
        int progressInt = (int)(tmp * 100);
        if (progressInt < 100)
        {

            this.trace("file error", progressInt,count,FileLength, httpURL);
            retryDown(false);
        }
        else
        {
            downComplete2();
        }
    }

    /// <summary>
    /// Streams must be flushed and closed before the CRC and the file contents are read. A CRC
    /// mismatch or a file under 10 bytes deletes the file and reports an error. Otherwise, paths
    /// containing ".txt", ".xml" or ".json" send their text with completion and any other path
    /// sends an empty string. stop then frees the worker for the next job.
    /// </summary>
    private void downComplete2()
    {
        if (killed)
            return;

        if (FStream != null)
        {
            this.FStream.Flush();
        }
        clearStream();

        if (!string.IsNullOrEmpty(crc))
        {
            CRC.Crc32 cr = new CRC.Crc32();
            string getcrc = cr.createCRC(clientURL);
            if (crc != getcrc)
            {
                this.trace("crc error", retry, getcrc, httpURL);
                retryDown(true);
                
                return;

            }
        }
        if (getFileSize(clientURL) < 10)
        {
            this.trace("file error4", httpURL);
            retryDown(true);
            return;
        }

        retry = 0;
        tmp_url = string.Empty;
        if (completeCall != null)
        {
            // The match is a plain substring test anywhere in the path, not an extension check.
            if (clientURL.IndexOf(".txt") != -1 || clientURL.IndexOf(".xml") != -1 || clientURL.IndexOf(".json") != -1)
            {
                var t = LoadFile(clientURL);
                completeCall.push(new RequestMessage(this, t));
            }
            else
            {
                completeCall.push(new RequestMessage(this, string.Empty));
            }
        }
        this.stop();
    }

    private void retryDown(bool del = false)
    {
        // Only forwards to reportError; retry is never counted up here.
        reportError(del);
    }

    private void reportError(bool del = false)
    {
        // Deleting makes the next attempt start from byte 0; without it, the partial file stays
        // available to resume. The delete must come before stopAndClear, which empties clientURL.
        if (del)
            DeleteFile(clientURL);
        tmp_url = string.Empty;
        stopAndClear();
        if (errorCall != null)
        {
            // The pushed object is the error field, which stays null for timeouts and for failed
            // size or CRC checks.
            errorCall.push(new RequestMessage(this, error));
        }
    }

    /// <summary>
    /// Resets the counters and closes every handle; close errors are swallowed so the references
    /// are always nulled.
    /// </summary>
    private void clearStream()
    {
        progress = 0;

        sPosstion = 0;
        FileLength = 0;
        count = 0;

        CompletedLength = 0;
        try
        {
            if (FStream != null)
                this.FStream.Close();
            if (webResponse != null)
                this.webResponse.Close();
            if (myRequest != null)
                this.myRequest.Abort();
            if (myStream != null)
                myStream.Close();
        }
        catch (Exception)
        { }
        FStream = null;
        myStream = null;
        webResponse = null;
        myRequest = null;
    }

    /// <summary>
    /// 停止下载某个资源
    /// </summary>
    /// <param name="hurl"></param>
    /// <param name="curl"></param>
    public void stopload(string hurl, string curl)
    {
        // An idle worker has empty url and path fields, so the call does nothing.
        if (string.IsNullOrEmpty(httpURL))
            return;
        if (string.IsNullOrEmpty(clientURL))
            return;
        if (httpURL == hurl && clientURL == curl)
        {
            if (this.tmp_url == hurl)
            {
                tmp_url = String.Empty;
            }
            // Cancels only when both the url and the path match the current job; the read loop
            // then sees _stop and ends without reporting.
            this.stopAndClear();
        }
    }

    /// <summary>
    /// 停止当前下载
    /// </summary>
    private void stop()
    {
        count = 0;
        count_same_n = 0;
        count2 = 0;
        this._stop = true;
        startTime = 0;
        //字符串清空
        httpURL = string.Empty;
        clientURL = string.Empty;
        crc = string.Empty;

        clearStream();

        // Cleared last, after all state is reset, so the worker loop can then take the next job.
        startDownBool = false;
    }

    public override void killThread()
    {
        if (killed)
            return;
        // Closes the streams before the base class ends the thread.
        this.stop();
        base.killThread();
    }

    /// <summary>
    /// 创建文件
    /// </summary>
    /// <param name="path"></param>
    private void CreateFile(string path)
    {
        if (string.IsNullOrEmpty(path))
            return;
        System.IO.FileInfo t = new System.IO.FileInfo(path);
        if (!t.Exists)
        {
            if (!t.Directory.Exists)
            {
                System.IO.Directory.CreateDirectory(t.Directory.FullName);
            }
            System.IO.StreamWriter sw = t.CreateText();
            sw.WriteLine(string.Empty);
            sw.Close();
            sw.Dispose();
        }
    }

    /// <summary>
    /// 读取文件内容
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    private string LoadFile(string path)
    {
        if (string.IsNullOrEmpty(path))
            return string.Empty;
        if (path.IndexOf(".assetbundle") != -1)
            return string.Empty;
        if (path.IndexOf(".zip") != -1)
            return string.Empty;
        System.IO.StreamReader sr = null;
        string str = string.Empty;
        try
        {
            sr = System.IO.File.OpenText(path);
            str = sr.ReadToEnd();
        }
        catch (Exception e)
        {
            this.trace("error", e.ToString());
        }
        if (sr != null)
        {
            sr.Close();
            sr.Dispose();
        }
        return str;
    }

    /// <summary>
    /// 获取文件大小
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    private long getFileSize(string path)
    {
        if (string.IsNullOrEmpty(path))
            return 0;
        System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
        if (fileInfo.Exists == true)
            return fileInfo.Length;
        return 0;
    }

    /// <summary>
    /// 删除文件
    /// </summary>
    /// <param name="path"></param>
    private void DeleteFile(string path)
    {
        if (string.IsNullOrEmpty(path))
            return;

        try
        {
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);

            if (fileInfo.Exists == true)
            {
                System.IO.File.Delete(path);
            }
        }
        catch (Exception)
        { }
    }

}
