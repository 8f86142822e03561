using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Game.Tests.UI
{
    // A loopback HTTP server for the UI tests: it answers every request with the same bytes and
    // records "METHOD /path (body length)" of each.
    internal sealed class LoopbackHttp : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly byte[] answer;
        public readonly List<string> Requests = new List<string>();
        public readonly string Root;

        public LoopbackHttp(byte[] answer)
        {
            this.answer = answer;
            // A line is recorded as, e.g., "POST /api (5)" for a five-byte body.
            Root = "http://127.0.0.1:" + FreePort();
            listener.Prefixes.Add(Root + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Locked because the serving thread adds to Requests while the test reads it.
        /// </summary>
        public int Count { get { lock (Requests) return Requests.Count; } }

        void Serve()
        {
            try
            {
                while (true)
                {
                    // Blocks until the next request arrives or the listener is closed.
                    HttpListenerContext c = listener.GetContext();
                    long body = 0;
                    using (MemoryStream m = new MemoryStream())
                    {
                        c.Request.InputStream.CopyTo(m);
                        body = m.Length;
                    }
                    lock (Requests) Requests.Add(c.Request.HttpMethod + " " + c.Request.Url.AbsolutePath + " (" + body + ")");
                    c.Response.OutputStream.Write(answer, 0, answer.Length);
                    c.Response.Close();
                }
            }
            catch (Exception) { }
        }

        // A loopback port nothing listens on (yet).
        public static int FreePort()
        {
            // Port 0 lets the system choose an unused loopback port, which is read back and
            // released.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose() { listener.Close(); }
    }
}
