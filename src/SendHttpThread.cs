/*
 * Sends queued HTTP GET or POST requests on a background thread, one request per 100 ms poll.
 * Callers pass string dictionaries to pushLog. The loop in HandleLog takes the oldest entry, reads
 * its submitType and url keys, sends the request, closes the response and passes any exception to
 * trace. run creates a second instance that owns the thread and its own list, and once that
 * instance exists pushLog forwards to it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

public class SendHttpThread : ThreadBase
{
    public int httpThreadIndex = 0;
    private bool isrun = false;
    /// <summary>
    /// Pending requests, oldest first. For POST the whole dictionary becomes the form body, so the
    /// routing keys submitType and url are sent as form fields too.
    /// </summary>
    private List<IDictionary<string, string>> https = new List<IDictionary<string, string>>();
    private string DefaultUserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
    public bool startUpBool = false;
    private double startTime = 0;
    private long count2 = 0;
    private int count_same_n = 0;
    public long count = 0;

    public SendHttpThread()
    {
    }

    /// <summary>
    /// Inner worker created by run. While it is set, requests pushed to this instance go to the
    /// worker's list instead.
    /// </summary>
    private SendHttpThread sendHttpTr;

    public void run()
    {
        // Only the first call starts a worker; later calls return at once.
        if (sendHttpTr != null)
            return;
        sendHttpTr = new SendHttpThread();
        // logQueue is null until ThreadManager.init has run, and with a null logCall trace drops
        // its messages.
        sendHttpTr.logCall = ThreadManager.Instance().logQueue;
        Thread httpThread = new Thread(sendHttpTr.HandleLog);
        // Background thread, so it does not keep the process alive.
        httpThread.IsBackground = true;
        sendHttpTr.thread = httpThread;
        httpThread.Start();
    }

    public void pushLog(IDictionary<string, string> log)
    {
        (sendHttpTr ?? this).https.Add(log);
    }

    public int getSendTotal()
    {
        // Counts this instance's own list only, not the list of the inner worker created by run.
        return https.Count;
    }

    public void HandleLog()
    {
        isrun = true;
        while (isrun)
        {
            // killThread clears thread, so the loop ends on the pass after a kill.
            if (thread == null)
            {
                return;
            }
            _HandleLog();
            // At most one request goes out per pass, so throughput stays below about ten requests
            // a second plus the time each request takes.
            System.Threading.Thread.Sleep(100);
        }
    }

    private void _HandleLog()
    {
        if (https.Count == 0)
            return;
        // Taking from the front keeps requests in push order.
        IDictionary<string, string> log = https[0];
        https.RemoveAt(0);
        if (log == null)
            return;
        // This indexer lies outside the try blocks, so a missing submitType key throws out of
        // HandleLog. Any value other than post or get discards the entry.
        string submitType = log["submitType"];
        
        if (submitType == "post")
        {
            try
            {
                HttpWebResponse response = CreatePostHttpResponse((log["url"]).ToString(), log);
                // The response is closed at once and its body is not read.
                if (response != null) response.Close();
            }
            catch (Exception ex)
            {
                trace(ex);
            }
        }
        else if (submitType == "get")
        {
            try
            {
                HttpWebResponse response = CreateGetHttpResponse((log["url"]).ToString());
                if (response != null) response.Close();
            }
            catch (Exception ex)
            {
                trace(ex);
            }
        }
    }

    /// <summary>
    ///Get方式请求HTTP
    /// </summary>
    private HttpWebResponse CreateGetHttpResponse(string url)
    {
        // A null or empty url throws here, and _HandleLog catches and traces it.
        if (string.IsNullOrEmpty(url))
        {
            throw new ArgumentNullException("url");
        }

        HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
        request.Method = "GET";
        request.UserAgent = DefaultUserAgent;

        return request.GetResponse() as HttpWebResponse;
    }

    private HttpWebResponse CreatePostHttpResponse(string url, IDictionary<string, string> parameters)
    {
        if (string.IsNullOrEmpty(url))
        {
            throw new ArgumentNullException("url");
        }
        HttpWebRequest request = null;
        //如果是发送HTTPS请求
        if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
        {
            // ServicePointManager is static, so this callback applies to every later HTTPS request
            // in the process, not only this one.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            request = WebRequest.Create(url) as HttpWebRequest;
            // HTTPS posts are sent as HTTP/1.0.
            request.ProtocolVersion = HttpVersion.Version10;
        }
        else
        {
            request = WebRequest.Create(url) as HttpWebRequest;
        }
        request.Method = "POST";
        request.ContentType = "application/x-www-form-urlencoded";
        request.UserAgent = DefaultUserAgent;

        // With no parameters no body is written and the request goes out with no content.
        if (parameters != null && parameters.Count != 0)
        {
            StringBuilder buffer = new StringBuilder();
            int i = 0;
            // Keys and values are percent-encoded and joined with '&', e.g. {a:"1", b:"x y"} gives
            // a=1&b=x%20y. A null value becomes an empty one.
            foreach (string key in parameters.Keys)
            {
                if (i > 0)
                {
                    buffer.AppendFormat("&{0}={1}", Uri.EscapeDataString(key), Uri.EscapeDataString(parameters[key] ?? ""));
                }
                else
                {
                    buffer.AppendFormat("{0}={1}", Uri.EscapeDataString(key), Uri.EscapeDataString(parameters[key] ?? ""));
                }
                i++;
            }
            // The form body is encoded as UTF-8 bytes.
            byte[] data = Encoding.UTF8.GetBytes(buffer.ToString());
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
        }

        return request.GetResponse() as HttpWebResponse;
    }

    private bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
    {
        // Accepts the server certificate only when the platform reports no SSL policy errors.
        return errors == SslPolicyErrors.None;
    }

}
