/*
 * Runs ThreadManager's worker jobs and the download classes on real files under the temp folder
 * from NetScene.Fresh, and checks their results on disk and in what they hand back. Results come
 * back through RequestMessageQueue objects owned by Drain, which a TimeManager frame listener
 * drains; each callback is asserted to run on the thread that built the Drain. Tests poll with
 * GameState.Until while frames run. The delete and CRC jobs are waited on by the ThreadManager
 * field they clear when done. Also covered: the log files WriteLog fills, the gzip chat log and
 * the text log, Task pausing and stopping, and HTTP downloads with resume.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using LoopbackServer;
using UnityEngine;
using Xunit;

namespace Game.Tests.Network
{
    /// <summary>
    /// The worker jobs of ThreadManager hand their result back on the main thread; the debug
    /// log files and the gzip chat and text logs; Task over TaskManager; file downloads.
    /// </summary>
    public class ThreadTests : NetTest
    {
        // A queue the caller owns and drains every frame on the main thread, as SandyLoader and
        // DownloadFileProxy do; it records each message with the thread it was handed back on.
        class Drain : IRequestMessageQueue
        {
            /// <summary>
            /// One entry per message the queue hands back, in order: for downloads, the file's text
            /// or a progress value.
            /// </summary>
            public readonly List<object> got = new List<object>();
            public readonly RequestMessageQueue queue;
            /// <summary>
            /// Captured at construction, which runs on the test's thread, the same thread that runs
            /// the frames.
            /// </summary>
            readonly int main = Thread.CurrentThread.ManagedThreadId;

            public Drain()
            {
                queue = new RequestMessageQueue(this);
                // queueFun runs inside queue.Update. The assertion fails the test if a job's
                // message is handed back on its worker thread instead.
                queue.queueFun = (f, d) => { Assert.Equal(main, Thread.CurrentThread.ManagedThreadId); got.Add(d); };
                // Without this listener the queue is never updated, got stays empty, and every
                // wait on it would time out.
                TimeManager.Instance().addFrameListener(a => queue.Update(), "test");
            }
        }

        static byte[] Zip(params (string name, string text)[] entries)
        {
            MemoryStream ms = new MemoryStream();
            // leaveOpen keeps ms usable after the archive is disposed. Disposing comes first so
            // that the archive is fully written before ToArray.
            using (ZipArchive z = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                foreach (var e in entries)
                {
                    using (StreamWriter w = new StreamWriter(z.CreateEntry(e.name).Open())) w.Write(e.text);
                }
            }
            return ms.ToArray();
        }

        [Fact]
        public void UnzipJobExtractsThenCompletesOnMainThread()
        {
            string dir = NetScene.Fresh();
            // One entry sits in a subfolder, so the job must create out/x itself.
            File.WriteAllBytes(dir + "/a.zip", Zip(("x/one.txt", "1"), ("two.txt", "2")));
            Drain complete = new Drain(), error = new Drain();

            ThreadManager.Instance().unzip.unzip(dir + "/a.zip", dir + "/out", null, complete.queue, error.queue);
            // Waits on either queue, so an error ends the wait early; Single then fails while the
            // error is still in error.got.
            Assert.True(GameState.Until(() => complete.got.Count + error.got.Count > 0));
            Assert.Single(complete.got);
            Assert.Equal("1", File.ReadAllText(dir + "/out/x/one.txt"));
            Assert.Equal("2", File.ReadAllText(dir + "/out/two.txt"));
        }

        [Fact]
        public void DelDictJobKeepsOnlyThisVersion()
        {
            string dir = NetScene.Fresh();
            // With version 2.0, the job deletes update/1.0 and exp/1.5 and keeps update/2.0 with
            // its package.
            SandyCore.clientVersion.APPVERSION = "2.0";
            foreach (string d in new[] { "update/1.0", "update/2.0", "exp/1.5" })
            {
                Directory.CreateDirectory(dir + "/" + d);
                File.WriteAllBytes(dir + "/" + d + "/p.pkg", new byte[100]);
            }

            ThreadManager.Instance().startDelDict();
            // The job clears delThead when it ends; that is the test's only sign that the job has
            // finished.
            Assert.True(GameState.Until(() => ThreadManager.Instance().delThead == null));
            Assert.False(Directory.Exists(dir + "/update/1.0"));
            Assert.False(Directory.Exists(dir + "/exp/1.5"));
            Assert.True(File.Exists(dir + "/update/2.0/p.pkg"));
            Assert.True(NetScene.Logged("cache 22folder size"));
        }

        [Fact]
        public void PkgCrcJobDeletesBadPackageAndTellsLoading()
        {
            string dir = NetScene.Fresh();
            Host.ResourcesPath = Path.Combine(GameState.Repo(), "game", "Resources");
            SandyPopupwinManager.confirmPopContainer = new GameObject("UI Root").AddComponent<SandyPanel>();
            Loading loading = new GameObject("Loading").AddComponent<Loading>();
            Host.Frame();
            loading.ld1 = new Loading1();
            loading.ld1.loading = loading;
            string up = dir + "/update/1.0";
            Directory.CreateDirectory(up);
            File.WriteAllBytes(up + "/1.pkg", new byte[] { 1, 2, 3 });
            File.WriteAllBytes(up + "/2.pkg", new byte[] { 4, 5, 6 });
            SandyCore.patches = new PatchesVO();
            // 1.pkg is listed with the CRC of its own bytes, and 2.pkg with a value that is not
            // the CRC of 4,5,6. The check therefore keeps the first file and deletes the second.
            SandyCore.patches.parser("<Patches MaxVersion=\"2\"><Patch Name=\"1.pkg\" Crc=\"" + Crc32.Text(new byte[] { 1, 2, 3 })
                + "\"/><Patch Name=\"2.pkg\" Crc=\"00000000\"/></Patches>");

            ThreadManager.Instance().pkgCRC_check("1.0");
            // pkgcrc is cleared when the check ends, which marks the job as done.
            Assert.True(GameState.Until(() => ThreadManager.Instance().pkgcrc == null));
            Assert.True(File.Exists(up + "/1.pkg"));
            Assert.False(File.Exists(up + "/2.pkg"));
            // One bad package: Loading1 goes on to its "packages damaged" dialog.
            Assert.True(NetScene.Logged("Loading1.showErrorCon32"));
        }

        [Fact]
        public void WriteLogFillsItsDebugFiles()
        {
            string dir = NetScene.Fresh();
            // GameMain's start in Fresh has already created outLog.txt, holding nothing but
            // whitespace.
            Assert.Equal("", File.ReadAllText(dir + "/outLog.txt").Trim());

            WriteLog.writeLog("line one");
            WriteLog.Log3("warn one");
            // Lines reach the files through the log writer threads, so the test polls: writeLog
            // goes to outLog.txt and Log3 to outWarning.txt.
            Assert.True(GameState.Until(() => File.ReadAllText(dir + "/outLog.txt").Contains("line one")
                && File.ReadAllText(dir + "/outWarning.txt").Contains("warn one")));
        }

        [Fact]
        public void ChatAndTextLogsGzipWrittenAndReadBack()
        {
            string dir = NetScene.Fresh();
            // 400 pieces mixing multibyte UTF-8 characters with digits, so the round trip checks
            // the encoding as well as the length.
            string longText = string.Concat(Enumerable.Range(0, 400).Select(i => "消息" + i + ";"));

            SandyLuaIO.writeChatLog("room1", longText);
            // The chat log is read back by polling. The file is then gunzipped directly to show
            // that it is stored as gzip over UTF-8.
            Assert.True(GameState.Until(() => SandyLuaIO.readChatLog("room1") == longText));
            using (GZipStream gz = new GZipStream(File.OpenRead(dir + "/img/chat/room1.txt"), CompressionMode.Decompress))
            using (StreamReader r = new StreamReader(gz, Encoding.UTF8)) Assert.Equal(longText, r.ReadToEnd());
            // Writing a shorter text must replace the file, neither appending nor leaving the old
            // tail behind.
            SandyLuaIO.writeChatLog("room1", "short");
            Assert.True(GameState.Until(() => SandyLuaIO.readChatLog("room1") == "short"));

            // The text log is read straight after each write with no wait, so writeTxtLog has
            // finished by the time it returns.
            SandyLuaIO.writeTxtLog("t1", longText);
            Assert.Equal(longText, SandyLuaIO.readTxtLog("t1"));
            SandyLuaIO.writeTxtLog("t1", "short");
            Assert.Equal("short", SandyLuaIO.readTxtLog("t1"));
        }

        static IEnumerator Count(List<int> ls)
        {
            // Never ends: each step appends the next index, so the list length counts how many
            // times the coroutine was stepped.
            for (int i = 0; ; i++)
            {
                ls.Add(i);
                yield return null;
            }
        }

        [Fact]
        public void TaskRunsPausesResumesAndStops()
        {
            NetScene.Fresh();
            List<int> ls = new List<int>();
            List<bool> finished = new List<bool>();

            // No Start is called before ls fills, so a new Task starts at once.
            // TaskManager.singleton is then found on an object named TaskManager.
            Task t = new Task(Count(ls));
            t.Finished += m => finished.Add(m);
            Host.Run(5);
            Assert.NotEmpty(ls);
            Assert.Equal("TaskManager", TaskManager.singleton.gameObject.name);
            t.Pause();
            // One frame lets the pause take effect, and the count must then hold over five more
            // frames; Stop gets two frames in the same way.
            Host.Run(1);
            int n = ls.Count;
            Host.Run(5);
            Assert.Equal(n, ls.Count);
            t.Unpause();
            Host.Run(5);
            Assert.True(ls.Count > n);
            t.Stop();
            Host.Run(2);
            n = ls.Count;
            Host.Run(5);
            Assert.Equal(n, ls.Count);
            // Finished has fired exactly once, with true, and the task no longer reports Running.
            Assert.Equal(new[] { true }, finished);
            Assert.False(t.Running);
        }

        [Fact]
        public void TaskStartedAgainStepsItsCoroutineOncePerFrame()
        {
            NetScene.Fresh();
            List<int> once = new List<int>(), twice = new List<int>();
            // Both tasks start on construction and the second also gets Start. Equal lists show it
            // is still stepped once per frame, not twice.
            new Task(Count(once));
            Task t = new Task(Count(twice));
            t.Start();
            Host.Run(5);
            Assert.Equal(once, twice);
        }

        static ResTempData Res(GameServer server, string dir, string name)
        {
            ResTempData d = new ResTempData();
            // url is fetched from the server, and clientURL, under a down folder the test does not
            // create, is where the file is written.
            d.url = server.HttpUrl + "/" + name;
            d.clientURL = dir + "/down/" + name;
            return d;
        }

        [Fact]
        public void DownloadFileProxyDownloadsTwoFilesInTurn()
        {
            string dir = NetScene.Fresh();
            using GameServer server = NetScene.Server(dir);
            server.Files.Put("a.txt", "first file");
            server.Files.Put("b.bin", Enumerable.Range(0, 70000).Select(i => (byte)i).ToArray());
            DownloadFileProxy p = new DownloadFileProxy();
            List<SandyEvent> done = new List<SandyEvent>();
            p.addEventListener(SandyEventEnum.onCompleteEvent, e => done.Add(e));

            foreach (string name in new[] { "a.txt", "b.bin" })
            {
                p.downfile(Res(server, dir, name));
                // downfile queues the file and startFrame starts the proxy's per-frame work. Each
                // file is awaited before the next is queued, and its complete event carries a null
                // data2 before the bytes on disk are compared.
                p.startFrame();
                int before = done.Count;
                Assert.True(GameState.Until(() => done.Count == before + 1));
                Assert.Null(done[before].data2);
                Assert.Equal(server.Files.Get(name), File.ReadAllBytes(dir + "/down/" + name));
            }
            p.unload();
            p.unload(); // nothing left to stop: a second unload just stops the frame again
        }

        [Fact]
        public void DownloadFileProxyReplacesAFileDownloadedBefore()
        {
            string dir = NetScene.Fresh();
            using GameServer server = NetScene.Server(dir);
            DownloadFileProxy p = new DownloadFileProxy();
            List<SandyEvent> done = new List<SandyEvent>();
            p.addEventListener(SandyEventEnum.onCompleteEvent, e => done.Add(e));

            foreach (string text in new[] { "old notice", "new notice" })
            {
                // The server's file changes between the two downloads, so the same local path must
                // end up holding the second text.
                server.Files.Put("n.txt", text);
                p.downfile(Res(server, dir, "n.txt"));
                p.startFrame();
                int before = done.Count;
                Assert.True(GameState.Until(() => done.Count == before + 1));
            }
            Assert.Equal("new notice", File.ReadAllText(dir + "/down/n.txt"));
        }

        [Fact]
        public void DownloadFileHandsARunningDownloadItsOwnFileBeforeTheNextQueued()
        {
            string dir = NetScene.Fresh();
            // Each GET answered on a thread of its own with the text of its path, /slow.txt a second late.
            HttpListener http = new HttpListener();
            string root = "http://127.0.0.1:" + Game.Tests.UI.LoopbackHttp.FreePort() + "/";
            http.Prefixes.Add(root);
            http.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext c = http.GetContext();
                        new Thread(() =>
                        {
                            string name = c.Request.Url.AbsolutePath.Trim('/');
                            // The delay keeps slow.txt downloading while fast.txt is queued behind
                            // it.
                            if (name == "slow.txt") Thread.Sleep(1000);
                            byte[] b = Encoding.UTF8.GetBytes("text of " + name);
                            c.Response.OutputStream.Write(b, 0, b.Length);
                            c.Response.Close();
                        }) { IsBackground = true }.Start();
                    }
                }
                catch (System.Exception) { }
            }) { IsBackground = true }.Start();
            try
            {
                Drain slow = new Drain(), fast = new Drain(), error = new Drain();
                DownloadFile d = new DownloadFile();
                // The log queue and a background thread running HandleLog are set up by hand, as
                // the job needs them.
                d.logCall = ThreadManager.Instance().logQueue;
                d.thread = new Thread(d.HandleLog) { IsBackground = true };
                d.thread.Start();

                // Positional items: the URL, the local path, null, the completion queue, the error
                // queue and an empty string. slow is pushed first.
                d.push(new ArrayList { root + "slow.txt", dir + "/down/slow.txt", null, slow.queue, error.queue, "" });
                d.push(new ArrayList { root + "fast.txt", dir + "/down/fast.txt", null, fast.queue, error.queue, "" });
                Assert.True(GameState.Until(() => slow.got.Count + fast.got.Count + error.got.Count >= 2));
                Host.Run(5);
                Assert.Empty(error.got);
                // Each queue must hold only its own text, and each file its own content, so no
                // completion went to the wrong download.
                Assert.Equal("text of slow.txt", Assert.Single(slow.got));
                Assert.Equal("text of fast.txt", Assert.Single(fast.got));
                Assert.Equal("text of slow.txt", File.ReadAllText(dir + "/down/slow.txt"));
                Assert.Equal("text of fast.txt", File.ReadAllText(dir + "/down/fast.txt"));
            }
            finally
            {
                // Closing the listener makes GetContext throw, which ends the accept loop through
                // its empty catch.
                http.Close();
            }
        }

        [Fact]
        public void DownloadFile2ResumesAPartialFile()
        {
            string dir = NetScene.Fresh();
            using GameServer server = NetScene.Server(dir);
            byte[] whole = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray();
            server.Files.Put("big.bin", whole);
            Directory.CreateDirectory(dir + "/down");
            // The local file holds the first 1200 of 5000 bytes, so the download asks only for the
            // rest, which the server answers with 206.
            File.WriteAllBytes(dir + "/down/big.bin", whole.Take(1200).ToArray());
            Drain progress = new Drain(), complete = new Drain(), error = new Drain();
            DownloadFile2 d = new DownloadFile2();
            d.logCall = ThreadManager.Instance().logQueue;
            d.thread = new Thread(d.HandleLog) { IsBackground = true };
            d.thread.Start();

            // The progress, complete and error queues, followed by the CRC text of the whole file.
            d.push(new ArrayList { server.HttpUrl + "/big.bin", dir + "/down/big.bin", progress.queue, complete.queue, error.queue, Crc32.Text(whole) });
            Assert.True(GameState.Until(() => complete.got.Count + error.got.Count > 0));
            // Stops the worker thread once a result is in, before the assertions.
            d.killThread();
            Assert.Single(complete.got);
            Assert.Equal(whole, File.ReadAllBytes(dir + "/down/big.bin"));
            Assert.Contains("GET /big.bin 206", server.Requests);
            // The first progress value is the share already on disk: 1200 / 5000 = 24 percent,
            // compared to one decimal place.
            Assert.Equal(24f, (float)progress.got[0], 1);
        }

        [Fact]
        public void DownloadFile2KeepsAFileThatIsAlreadyWhole()
        {
            string dir = NetScene.Fresh();
            using GameServer server = NetScene.Server(dir);
            byte[] whole = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray();
            server.Files.Put("big.bin", whole);
            Directory.CreateDirectory(dir + "/down");
            // All 5000 bytes are already local, so the server answers 416. The job still completes
            // and leaves the file unchanged; no progress queue is given.
            File.WriteAllBytes(dir + "/down/big.bin", whole);
            Drain complete = new Drain(), error = new Drain();
            DownloadFile2 d = new DownloadFile2();
            d.logCall = ThreadManager.Instance().logQueue;
            d.thread = new Thread(d.HandleLog) { IsBackground = true };
            d.thread.Start();

            d.push(new ArrayList { server.HttpUrl + "/big.bin", dir + "/down/big.bin", null, complete.queue, error.queue, Crc32.Text(whole) });
            Assert.True(GameState.Until(() => complete.got.Count + error.got.Count > 0));
            d.killThread();
            Assert.Single(complete.got);
            Assert.Contains("GET /big.bin 416", server.Requests);
            Assert.Equal(whole, File.ReadAllBytes(dir + "/down/big.bin"));
        }
    }
}
