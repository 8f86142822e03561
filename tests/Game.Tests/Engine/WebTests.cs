using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

namespace Game.Tests.Engine
{
    // Web transfers of the engine stand-in against a loopback server: the patch downloader's handler
    // (ElviLix.PatchDownloadHandler) getting a ranged download in chunks on the main thread, and WWW.
    public class WebTests
    {
        static HttpListener Serve(byte[] body, out string url)
        {
            int port;
            using (var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0))
            {
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            url = "http://127.0.0.1:" + port + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            System.Threading.Tasks.Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    int from = 0;
                    string range = ctx.Request.Headers["Range"];
                    if (range != null) from = int.Parse(range.Substring("bytes=".Length).TrimEnd('-'));
                    ctx.Response.StatusCode = range != null ? 206 : 200;
                    ctx.Response.ContentLength64 = body.Length - from;
                    ctx.Response.OutputStream.Write(body, from, body.Length - from);
                    ctx.Response.Close();
                }
            });
            return listener;
        }

        [Fact]
        public void PatchDownloadHandlerGetsARangedDownloadInChunksOnTheMainThread()
        {
            Host.Reset();
            byte[] body = new byte[300000];
            new System.Random(7).NextBytes(body);
            string url;
            using (HttpListener server = Serve(body, out url))
            {
                // the handler is the patch downloader's own (internal to the game's assembly)
                Type t = Type.GetType("ElviLix.PatchDownloadHandler, Game", true);
                var handler = (DownloadHandlerScript)Activator.CreateInstance(t, new object[] { new byte[4096] });
                var received = new System.IO.MemoryStream();
                int mainThread = Thread.CurrentThread.ManagedThreadId, chunks = 0;
                bool onMain = true;
                Action<byte[], int> receive = (data, n) =>
                {
                    received.Write(data, 0, n);
                    chunks++;
                    onMain &= Thread.CurrentThread.ManagedThreadId == mainThread;
                };
                t.GetField("ReceiveDataAction").SetValue(handler, receive);

                var request = new UnityWebRequest(url + "patch.pkg", "GET", handler, null);
                request.SetRequestHeader("Range", "bytes=1000-");
                UnityWebRequestAsyncOperation op = request.Send();

                Assert.True(GameState.Until(() => op.isDone));
                Assert.False(request.isError);
                Assert.Equal(206, request.responseCode);
                Assert.True(onMain);
                Assert.True(chunks > 1);
                Assert.Equal(body.Length - 1000, received.Length);
                Assert.Equal(body[1000], received.ToArray()[0]);
            }
        }

        [Fact]
        public void WWWFetchesFromLoopbackAndFromDisk()
        {
            Host.Reset();
            string url;
            using (HttpListener server = Serve(System.Text.Encoding.UTF8.GetBytes("hello"), out url))
            {
                WWW www = new WWW(url + "a.txt");
                Assert.True(GameState.Until(() => www.isDone));
                Assert.Null(www.error);
                Assert.Equal("hello", www.text);
            }
            WWW missing = new WWW("file:///no/such/file.txt");
            Assert.True(GameState.Until(() => missing.isDone));
            Assert.False(string.IsNullOrEmpty(missing.error));
        }
    }
}
