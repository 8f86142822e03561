/*
 * Sends form posts from SandyHttp and SandyHttp2 to a loopback GameServer and records each event's
 * data. The tests then compare that data with the request the server logged as a Report. Failure
 * paths use a port with no listener, or a listener that never replies. The thread-based senders,
 * SandyLuaIO.report and sendPostByThread, raise no events here. For those, the tests wait until
 * the server has logged the expected number of reports and then check the fields.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Game.Tests.Boot;
using LoopbackServer;
using UnityEngine;
using Xunit;

namespace Game.Tests.Network
{
    /// <summary>
    /// Form POSTs with progress, complete and error events (SandyHttp over UnityWebRequest,
    /// SandyHttp2 over WWW), and the fire-and-forget posts (ThreadManager's SendHttpThread fed by
    /// SandyLuaIO.report, and SandyHttp.sendPostByThread through SendHttpThreadPool).
    /// </summary>
    public class HttpTests : NetTest
    {
        /// <summary>
        /// Registers its listeners when constructed, so it must be created before post is called.
        /// It stores each event's data in arrival order.
        /// </summary>
        class Events
        {
            public readonly List<object> progress = new List<object>();
            public readonly List<object> complete = new List<object>();
            public readonly List<object> error = new List<object>();

            public Events(RalreLinMonoBehaviour http)
            {
                http.addEventListener(SandyEventEnum.onProgressEvent, e => progress.Add(e.data));
                http.addEventListener(SandyEventEnum.onCompleteEvent, e => complete.Add(e.data));
                http.addEventListener(SandyEventEnum.onErrorEvent, e => error.Add(e.data));
            }
        }

        /// <summary>
        /// Binding port 0 lets the OS pick a free port. Stopping the listener straight away leaves
        /// a URL with nothing listening, so a post to it fails to connect.
        /// </summary>
        static string ClosedUrl()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return "http://127.0.0.1:" + port + "/gone.do";
        }

        /// <summary>
        /// Shared by both HTTP classes. The field with a space and an ampersand must arrive decoded
        /// exactly. The local field is expected even though the tests never add it, so the client
        /// adds it itself.
        /// </summary>
        static void AssertForm(Report r, byte[] file)
        {
            Assert.Equal("POST", r.Method);
            Assert.Equal("/upload.do", r.Path);
            Assert.Equal("1 2&3", r.Fields["a"]);
            Assert.Equal(SandyVer.getSDKLanguage(), r.Fields["local"]);
            Assert.Equal(file, r.Files["file"]);
            Assert.Equal("tok", r.Headers["X-Token"]);
        }

        [Fact]
        public void SandyHttpPostsFormFileAndHeaders()
        {
            string dir = NetScene.Fresh();
            using GameServer server = NetScene.Server(dir);
            // 3000 bytes whose values cycle through 0 to 255 because of the byte cast, so a
            // misplaced or truncated range would show up in the file comparison.
            byte[] file = Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(dir + "/up.png", file);
            SandyHttp http = new SandyHttp();
            Events ev = new Events(http);
            Assert.Equal(string.Empty, http.GetField("a")); // no field yet

            http.AddField("a", "1 2&3");
            http.AddHeader("X-Token", "tok");
            http.AddFilePath("file", dir + "/up.png", "up.png");
            http.post(server.HttpUrl + "/upload.do");
            // Waiting for either event means a failed post shows up in the asserts below rather
            // than as a timeout.
            Assert.True(GameState.Until(() => ev.complete.Count + ev.error.Count > 0));
            Assert.Equal("ok", Assert.Single(ev.complete));
            Assert.NotEmpty(ev.progress);
            // Progress data is boxed as a float fraction between 0 and 1.
            Assert.All(ev.progress, p => Assert.InRange((float)p, 0f, 1f));
            AssertForm(Assert.Single(server.Reports), file);

            // The same instance is reused; the error event must carry a non-empty message.
            http.post(ClosedUrl());
            Assert.True(GameState.Until(() => ev.error.Count == 1));
            Assert.False(string.IsNullOrEmpty((string)ev.error[0]));
        }

        [Fact]
        public void SandyHttpTimesOutWithError()
        {
            NetScene.Fresh();
            // The listener accepts connections but never answers, so the request can end only by
            // timing out.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            int rate = SandyEngConfig.targetFrameRate;
            // targetFrameRate is static and shared, so it is saved above and put back in the
            // finally block.
            SandyEngConfig.targetFrameRate = 2;
            try
            {
                SandyHttp http = new SandyHttp();
                Events ev = new Events(http);
                http.AddField("a", "1");
                http.post("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/slow.do");
                // No error may come in the first 110 frames, but one must come within 30 more.
                // This bounds when the timeout fires.
                Host.Run(110);
                Assert.Empty(ev.error);
                Assert.True(Host.RunUntil(() => ev.error.Count == 1, 30));
                Assert.Empty(ev.complete);
            }
            finally
            {
                SandyEngConfig.targetFrameRate = rate;
                silent.Stop();
            }
        }

        [Fact]
        public void SandyHttp2PostsFormFileAndHeaders()
        {
            string dir = NetScene.Fresh();
            using GameServer server = NetScene.Server(dir);
            byte[] file = new byte[] { 7, 8, 9 };
            SandyHttp2 http = new SandyHttp2();
            Events ev = new Events(http);

            http.AddField("a", "1 2&3");
            http.AddHeader("X-Token", "tok");
            // Sends the file from memory with AddBinaryData instead of a file path; the server
            // must log the same form shape.
            http.AddBinaryData("file", file, "f.bin");
            http.post(server.HttpUrl + "/upload.do");
            Assert.True(GameState.Until(() => ev.complete.Count + ev.error.Count > 0));
            Assert.Equal("ok", Assert.Single(ev.complete));
            AssertForm(Assert.Single(server.Reports), file);

            http.post(ClosedUrl());
            Assert.True(GameState.Until(() => ev.error.Count == 1));
        }

        [Fact]
        public void SandyHttp2PostsItsNextFormWithLocalToo()
        {
            string dir = NetScene.Fresh();
            using GameServer server = NetScene.Server(dir);
            SandyHttp2 http = new SandyHttp2();
            Events ev = new Events(http);

            http.AddField("a", "1");
            http.post(server.HttpUrl + "/first.do");
            Assert.True(GameState.Until(() => ev.complete.Count + ev.error.Count > 0));
            // The second post runs after the first has finished on the same instance. The local
            // field must be added to this form too.
            http.AddField("b", "2");
            http.post(server.HttpUrl + "/second.do");
            Assert.True(GameState.Until(() => server.Reports.Count == 2));

            Report r = server.Reports[1];
            Assert.Equal("2", r.Fields["b"]);
            Assert.Equal(SandyVer.getSDKLanguage(), r.Fields["local"]);
        }

        [Fact]
        public void ReportPostsItsFormFromTheThread()
        {
            string dir = NetScene.Fresh();
            using GameServer server = NetScene.Server(dir);
            // report reads the crash domain and product id from these static settings to build its
            // URL and fields.
            SandyCore.httpVersion.crash_domain = server.HttpUrl;
            SandyCore.packclientVersion.PRODUCTID = "9";

            // The arguments map in order to serverId, roleId, location, scene, bStep and sStep;
            // the location with an ampersand must arrive intact.
            SandyLuaIO.report("s1", "r2", "shop & bag", "main", "3", "4");
            Assert.True(GameState.Until(() => server.Reports.Count == 1));
            Report r = server.Reports[0];
            Assert.Equal("/report/gam/gather.do", r.Path);
            Assert.Equal("clientClick", r.Fields["m"]);
            Assert.Equal("9", r.Fields["productId"]);
            Assert.Equal("s1", r.Fields["serverId"]);
            Assert.Equal("r2", r.Fields["roleId"]);
            Assert.Equal("shop & bag", r.Fields["location"]);
            Assert.Equal("main", r.Fields["scene"]);
            Assert.Equal("3", r.Fields["bStep"]);
            Assert.Equal("4", r.Fields["sStep"]);
        }

        [Fact]
        public void AReportFromTheStartGoesToTheHttpsCrashAddressOfClientConf()
        {
            using (BootScene boot = new BootScene())
            {
                // Waits until the boot sequence has switched the crash domain to the server's
                // HTTPS address before sending.
                Assert.True(boot.Run(() => SandyCore.httpVersion.crash_domain == boot.Server.HttpsUrl, 600)); // open_https
                SandyLuaIO.report("s1", "r2", "bag", "main", "3", "4");
                Assert.True(boot.Run(() => boot.Server.Reports.Exists(r => r.Path == "/report/gam/gather.do"), 300));
            }
        }

        [Fact]
        public void SendPostByThreadDeliversItsFields()
        {
            string dir = NetScene.Fresh();
            using GameServer server = NetScene.Server(dir);
            SandyHttp http = new SandyHttp();

            http.AddField("a", "1");
            http.AddField("b", "x y");
            // The post goes through a thread pool and raises no events, so only the server's log
            // can show that it was delivered.
            http.sendPostByThread(server.HttpUrl + "/thread.do");
            Assert.True(GameState.Until(() => server.Reports.Count == 1));
            Report r = server.Reports[0];
            Assert.Equal("/thread.do", r.Path);
            Assert.Equal("1", r.Fields["a"]);
            Assert.Equal("x y", r.Fields["b"]);
        }
    }
}
