// Stand-in of Unity's UnityWebRequest (5.6-2017 API: Send()/SendWebRequest(), isError, GetTexture):
// a transfer on a background thread (see WebTransfer) handed over to the main thread once a frame,
// where the download handler gets its data (a DownloadHandlerScript in chunks, through ReceiveData)
// and the operation completes. isError/isNetworkError: the transfer failed (no connection, timeout,
// abort, missing file); a status of 400 or more gives an error such as "HTTP/1.1 404 Not Found".
// Local paths and file:// URLs read from disk.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        private readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private WebTransfer m_Transfer;
        private UnityWebRequestAsyncOperation m_Op;
        private bool m_Done;
        private bool m_Disposed;
        private bool m_Aborted;
        private bool m_Completed;   // the handler got everything and CompleteContent

        public UnityWebRequest(string url) : this(url, "GET", null, null) { }

        public UnityWebRequest(string url, string method) : this(url, method, null, null) { }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method ?? "GET";
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public int timeout { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;

        // ---- makers ----

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET", new DownloadHandlerBuffer(), null);
        }

        public static UnityWebRequest Head(string uri)
        {
            return new UnityWebRequest(uri, "HEAD");
        }

        /// <summary>The string is escaped as a whole (as Unity does) and sent as a form.</summary>
        public static UnityWebRequest Post(string uri, string postData)
        {
            UnityWebRequest r = new UnityWebRequest(uri, "POST", new DownloadHandlerBuffer(), null);
            if (!string.IsNullOrEmpty(postData))
            {
                r.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(WWW.EscapeURL(postData)));
                r.uploadHandler.contentType = "application/x-www-form-urlencoded";
            }
            return r;
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            UnityWebRequest r = new UnityWebRequest(uri, "POST", new DownloadHandlerBuffer(), null);
            if (formData != null)
            {
                byte[] data = formData.data;
                if (data.Length > 0) r.uploadHandler = new UploadHandlerRaw(data);
                foreach (KeyValuePair<string, string> h in formData.headers) r.SetRequestHeader(h.Key, h.Value);
            }
            return r;
        }

        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            WWWForm f = new WWWForm();
            if (formFields != null) foreach (KeyValuePair<string, string> kv in formFields) f.AddField(kv.Key, kv.Value);
            return Post(uri, f);
        }

        /// <summary>A GET whose DownloadHandlerTexture makes a texture of the answer.</summary>
        public static UnityWebRequest GetTexture(string uri) { return GetTexture(uri, false); }

        public static UnityWebRequest GetTexture(string uri, bool nonReadable)
        {
            return new UnityWebRequest(uri, "GET", new DownloadHandlerTexture(!nonReadable), null);
        }

        // ---- request ----

        public void SetRequestHeader(string name, string value)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("Cannot set a Request Header with a null or empty name");
            if (value == null) throw new ArgumentException("Cannot set a Request header with a null");
            if (m_Transfer != null) throw new InvalidOperationException("UnityWebRequest has already been sent; cannot modify headers");
            m_Headers[name] = value;
        }

        [Obsolete("Use SendWebRequest")]
        public UnityWebRequestAsyncOperation Send() { return SendWebRequest(); }

        /// <summary>Starts the transfer; the operation completes on a later frame (or when isDone is read).</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Disposed) throw new ObjectDisposedException("UnityWebRequest");
            if (m_Op != null) throw new InvalidOperationException("UnityWebRequest has already been sent. You cannot send a UnityWebRequest more than once.");
            m_Op = new UnityWebRequestAsyncOperation(this);
            WebTransfer t = new WebTransfer { url = url, method = method, timeoutSeconds = timeout };
            foreach (KeyValuePair<string, string> h in m_Headers) t.requestHeaders[h.Key] = h.Value;
            if (uploadHandler != null)
            {
                t.body = uploadHandler.data;
                if (uploadHandler.contentType != null && !m_Headers.ContainsKey("Content-Type")) t.requestHeaders["Content-Type"] = uploadHandler.contentType;
            }
            DownloadHandlerScript script = downloadHandler as DownloadHandlerScript;
            t.queueChunks = script != null;
            if (script != null && script.m_Preallocated != null && script.m_Preallocated.Length > 0) t.chunkSize = script.m_Preallocated.Length;
            m_Transfer = t;
            t.Start();
            MainThreadPump.Add(Pump);
            return m_Op;
        }

        /// <summary>Hands received data to the handler; completes the request once all has come. False when done.</summary>
        private bool Pump()
        {
            if (m_Done) return false;
            if (m_Transfer == null) return true;
            bool finished = m_Transfer.Finished;   // read before taking chunks, so none are missed
            DownloadHandler dh = downloadHandler;
            DownloadHandlerScript script = dh as DownloadHandlerScript;
            if (script != null && m_Transfer.HeadersReceived)
            {
                if (!script.m_LengthSent)
                {
                    script.m_LengthSent = true;
                    if (m_Transfer.ContentLength >= 0) script.CallReceiveContentLength((int)Math.Min(int.MaxValue, m_Transfer.ContentLength));
                }
                byte[] chunk;
                while (!m_Aborted && m_Transfer.TakeChunk(out chunk))
                {
                    if (!script.Deliver(chunk))
                    {
                        Abort();
                        break;
                    }
                }
            }
            if (!finished) return true;
            if (!m_Completed)
            {
                m_Completed = true;
                if (dh != null)
                {
                    if (script == null && !m_Transfer.NetworkError) dh.SetData(m_Transfer.Data);
                    if (!m_Transfer.NetworkError) dh.CallCompleteContent();
                    dh.m_IsDone = true;
                }
            }
            m_Done = true;
            m_Op.SetDone();
            return false;
        }

        [Obsolete("Use isNetworkError")]
        public bool isError { get { return isNetworkError; } }

        public bool isNetworkError { get { return m_Aborted || (m_Transfer != null && m_Transfer.Finished && m_Transfer.NetworkError); } }

        public string error
        {
            get
            {
                if (m_Aborted) return "Request aborted";
                if (m_Transfer == null || !m_Transfer.Finished) return null;
                return m_Transfer.Error;
            }
        }

        public long responseCode { get { return m_Transfer != null ? m_Transfer.ResponseCode : -1; } }

        public float downloadProgress
        {
            get
            {
                if (m_Transfer == null) return -1f;
                if (m_Done) return 1f;
                float p = m_Transfer.DownloadProgress;
                return p >= 1f ? 0.99f : p;
            }
        }

        public float uploadProgress
        {
            get
            {
                if (m_Transfer == null) return -1f;
                return m_Transfer.UploadProgress;
            }
        }

        public string GetResponseHeader(string name)
        {
            if (m_Transfer == null) return null;
            string v;
            return m_Transfer.ResponseHeaders.TryGetValue(name, out v) ? v : null;
        }

        public void Abort()
        {
            if (m_Transfer == null || m_Done) return;
            m_Aborted = true;
            m_Transfer.Abort();
        }

        public void Dispose()
        {
            if (m_Disposed) return;
            m_Disposed = true;
            Abort();
            if (disposeDownloadHandlerOnDispose && downloadHandler != null) downloadHandler.Dispose();
            if (uploadHandler != null) uploadHandler.Dispose();
        }
    }

    /// <summary>Stand-in of Unity's UnityWebRequestAsyncOperation: done when its request is.</summary>
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }

        public UnityWebRequest webRequest { get; internal set; }
    }
}
