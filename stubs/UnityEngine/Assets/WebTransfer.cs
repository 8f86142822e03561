// Stand-in helper (no Unity counterpart) behind WWW and UnityWebRequest: one transfer on a background
// thread, observed by polling from the main thread.
//  - http(s):// goes through System.Net.Http; HTTPS trusts normal validation, and also
//    Host.TrustedCertificate (the certificate itself, or a chain rooted in it).
//  - file:// URLs and plain paths read the file from disk (a folder, such as a bundle folder
//    "<x>.assetbundle/", reads as the zip of its files, see AssetBundle).
// Received data go to a buffer, or, for a DownloadHandlerScript, to a queue that UnityWebRequest hands
// over in order on the main thread (MainThreadPump).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// WebPaths turns a URL into a disk path, or null when it has a scheme other than file:, and
    /// WebTransfer carries one request from start to finish. The caller sets the request fields
    /// first and then calls Start. Start runs Run on a new thread, and only the first call does
    /// anything. Run picks the disk read or the HTTP path, and every exception ends up in Fail,
    /// which keeps the first message only. An OperationCanceledException counts as an abort when
    /// Abort set the flag, else as a timeout. finished is set in the finally block, so once
    /// Finished reads true every result field has already been written. Readers take scalar results
    /// under gate and byte counts through Interlocked. DownloadProgress stays 0 while the length is
    /// unknown: with 50 of 200 bytes received it reads 0.25, and after finishing it reads 1.
    /// </summary>
    internal static class WebPaths
    {
        /// <summary>The disk path of a file:// URL or plain path; null for other URLs.</summary>
        internal static string LocalPath(string url)
        {
            if (string.IsNullOrEmpty(url)) return null;
            if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                string p = url.Substring(5);
                // file:///abs, file://abs and file:/abs all name /abs
                while (p.StartsWith("//")) p = p.Substring(1);
                int q = p.IndexOfAny(new[] { '?', '#' });
                if (q >= 0) p = p.Substring(0, q);
                return Uri.UnescapeDataString(p);
            }
            int colon = url.IndexOf("://", StringComparison.Ordinal);
            if (colon > 0) return null;
            return url;
        }

        internal static bool IsHttp(string url)
        {
            return url != null && (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase));
        }
    }

    internal sealed class WebTransfer
    {
        // request
        internal string url;
        internal string method = "GET";
        internal byte[] body;
        internal readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal int timeoutSeconds;
        internal bool queueChunks;             // hand data over in chunks through TakeChunk
        internal int chunkSize = 64 * 1024;

        // result (written by the worker, read under the lock)
        readonly object gate = new object();
        readonly MemoryStream buffer = new MemoryStream();
        readonly ConcurrentQueue<byte[]> chunks = new ConcurrentQueue<byte[]>();
        readonly Dictionary<string, string> responseHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly CancellationTokenSource cts = new CancellationTokenSource();
        volatile bool finished;
        volatile bool started;
        volatile bool headers;
        string error;
        bool networkError;
        long responseCode;
        string statusLine;
        long contentLength = -1;
        long received;
        long uploaded;
        bool aborted;
        internal bool Finished { get { return finished; } }
        internal bool HeadersReceived { get { return headers; } }
        internal string Error { get { lock (gate) return error; } }
        internal bool NetworkError { get { lock (gate) return networkError; } }
        internal long ResponseCode { get { lock (gate) return responseCode; } }
        internal string StatusLine { get { lock (gate) return statusLine; } }
        internal long ContentLength { get { lock (gate) return contentLength; } }
        internal long Received { get { return Interlocked.Read(ref received); } }
        internal long Uploaded { get { return Interlocked.Read(ref uploaded); } }

        internal float DownloadProgress
        {
            get
            {
                if (finished) return 1f;
                long len = ContentLength, got = Received;
                return len > 0 ? Math.Min(1f, (float)got / len) : 0f;
            }
        }

        internal float UploadProgress
        {
            get
            {
                if (finished) return 1f;
                if (body == null || body.Length == 0) return started && responseCode != 0 ? 1f : 0f;
                return Math.Min(1f, (float)Uploaded / body.Length);
            }
        }

        internal byte[] Data
        {
            get { lock (gate) return buffer.ToArray(); }
        }

        internal Dictionary<string, string> ResponseHeaders
        {
            get { lock (gate) return new Dictionary<string, string>(responseHeaders, StringComparer.OrdinalIgnoreCase); }
        }

        internal bool TakeChunk(out byte[] chunk) { return chunks.TryDequeue(out chunk); }

        internal void Start()
        {
            if (started) return;
            started = true;
            Thread t = new Thread(Run) { IsBackground = true, Name = "WebTransfer " + url };
            t.Start();
        }

        internal void Abort()
        {
            lock (gate)
            {
                if (finished) return;
                aborted = true;
            }
            try { cts.Cancel(); } catch (ObjectDisposedException) { }
        }

        void Fail(string message, bool network)
        {
            lock (gate)
            {
                if (error == null) error = message;
                networkError = network;
            }
        }

        void Run()
        {
            try
            {
                string local = WebPaths.LocalPath(url);
                if (local != null) ReadLocal(local);
                else if (WebPaths.IsHttp(url)) RunHttp().GetAwaiter().GetResult();
                else Fail("Unsupported protocol: " + url, true);
            }
            catch (OperationCanceledException)
            {
                bool ab;
                lock (gate) ab = aborted;
                Fail(ab ? "Request aborted" : "Request timeout", true);
            }
            catch (HttpRequestException e)
            {
                Fail(Describe(e), true);
            }
            catch (Exception e)
            {
                Fail(e.Message, true);
            }
            finally
            {
                finished = true;
            }
        }

        static string Describe(Exception e)
        {
            string m = e.Message;
            Exception inner = e.InnerException;
            while (inner != null)
            {
                if (inner is System.Net.Sockets.SocketException) return "Cannot connect to destination host";
                if (inner is System.Security.Authentication.AuthenticationException) return "Unable to complete SSL connection";
                inner = inner.InnerException;
            }
            return m;
        }

        void ReadLocal(string path)
        {
            byte[] data;
            if (Directory.Exists(path))
                data = AssetBundle.ZipFolder(path);   // a bundle folder reads as the zip of its files
            else if (File.Exists(path))
                data = File.ReadAllBytes(path);
            else
            {
                Fail("Couldn't open file " + path, true);
                return;
            }
            lock (gate) contentLength = data.Length;
            headers = true;
            if (body != null) Interlocked.Exchange(ref uploaded, body.Length);
            Deliver(data, data.Length);
        }

        void Deliver(byte[] data, int count)
        {
            if (queueChunks)
            {
                for (int o = 0; o < count; o += chunkSize)
                {
                    int n = Math.Min(chunkSize, count - o);
                    byte[] c = new byte[n];
                    Array.Copy(data, o, c, 0, n);
                    chunks.Enqueue(c);
                }
            }
            else
            {
                lock (gate) buffer.Write(data, 0, count);
            }
            Interlocked.Add(ref received, count);
        }

        async Task RunHttp()
        {
            if (timeoutSeconds > 0) cts.CancelAfter(TimeSpan.FromSeconds(timeoutSeconds));
            using (HttpClientHandler handler = new HttpClientHandler())
            {
                handler.UseProxy = false;
                handler.UseCookies = false;
                handler.AllowAutoRedirect = true;
                handler.ServerCertificateCustomValidationCallback = (msg, cert, chain, errors) => Trust(cert, errors);
                using (HttpClient client = new HttpClient(handler))
                {
                    client.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
                    HttpRequestMessage req = new HttpRequestMessage(new HttpMethod(method ?? "GET"), url);
                    string contentType = null;
                    foreach (KeyValuePair<string, string> h in requestHeaders)
                    {
                        if (string.IsNullOrEmpty(h.Value)) continue;
                        if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) { contentType = h.Value; continue; }
                        if (string.Equals(h.Key, "Content-Length", StringComparison.OrdinalIgnoreCase)) continue;
                        req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                    if (body != null)
                    {
                        ByteArrayContent content = new ByteArrayContent(body);
                        content.Headers.TryAddWithoutValidation("Content-Type", contentType ?? "application/x-www-form-urlencoded");
                        req.Content = content;
                    }
                    using (HttpResponseMessage resp = await client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, cts.Token).ConfigureAwait(false))
                    {
                        if (body != null) Interlocked.Exchange(ref uploaded, body.Length);
                        lock (gate)
                        {
                            responseCode = (int)resp.StatusCode;
                            statusLine = "HTTP/" + resp.Version.Major + "." + resp.Version.Minor + " " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                            foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Headers) responseHeaders[h.Key] = string.Join(", ", h.Value);
                            foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Content.Headers) responseHeaders[h.Key] = string.Join(", ", h.Value);
                            if (resp.Content.Headers.ContentLength.HasValue) contentLength = resp.Content.Headers.ContentLength.Value;
                        }
                        headers = true;
                        if (!string.Equals(method, "HEAD", StringComparison.OrdinalIgnoreCase))
                        {
                            using (Stream s = await resp.Content.ReadAsStreamAsync(cts.Token).ConfigureAwait(false))
                            {
                                byte[] buf = new byte[chunkSize];
                                int n;
                                while ((n = await s.ReadAsync(buf, 0, buf.Length, cts.Token).ConfigureAwait(false)) > 0)
                                    Deliver(buf, n);
                            }
                        }
                        if ((int)resp.StatusCode >= 400) Fail(StatusLine, false);
                    }
                }
            }
        }

        /// <summary>Normal validation, or the certificate named by Host.TrustedCertificate.</summary>
        internal static bool Trust(X509Certificate2 cert, SslPolicyErrors errors)
        {
            if (errors == SslPolicyErrors.None) return true;
            X509Certificate2 trusted = Host.TrustedCertificate;
            if (trusted == null || cert == null) return false;
            if (string.Equals(cert.Thumbprint, trusted.Thumbprint, StringComparison.OrdinalIgnoreCase)) return true;
            if ((errors & ~SslPolicyErrors.RemoteCertificateChainErrors) != SslPolicyErrors.None) return false;
            using (X509Chain chain = new X509Chain())
            {
                chain.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
                chain.ChainPolicy.CustomTrustStore.Add(trusted);
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                return chain.Build(cert);
            }
        }
    }
}
