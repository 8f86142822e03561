/*
 * Each test starts the core, makes SandyLoader or SandyGameCache requests, and reads their events
 * through Listen. Tests often step frames by hand with Host to see exactly what has ended at each
 * point. A local HTTP server from Serve logs requests, and counting its GETs shows whether loaders
 * of one url share a single download. setAssetBundleLoad and load_flag2 are switched on inside
 * their tests and put back at the end.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Game.Tests.Resources.ResScene;

namespace Game.Tests.Resources
{
    // The rules and error paths the loaders rest on: what is dropped, how a shared load fails,
    // hands over and is throttled, the frame budget of synchronous bundle loads, the deferred
    // dispose of a bundle, the order of patch packages and the download threads.
    public class LoadRulesTests : ResTest
    {
        /// <summary>
        /// Counts the server's logged requests that start with GET and the path. A longer path
        /// sharing that prefix would also be counted.
        /// </summary>
        static int Gets(string path)
        {
            return Server.Requests.FindAll(r => r.StartsWith("GET " + path)).Count;
        }

        /// <summary>
        /// Unlike the helpers in the other files, this one does not wait, so a test can check state
        /// right after load returns.
        /// </summary>
        static Heard Load(SandyLoader loader, ResTempData d)
        {
            Heard h = Listen(loader);
            loader.load(d);
            return h;
        }

        [Fact]
        public void InvalidRequestsEndWithoutAnEvent()
        {
            Start();
            string xml = Write("files/a.xml", "<a/>");
            // This load is made before Main, while the core is not yet running.
            Heard beforeCore = Load(new SandyLoader(), Data(xml, U3dObjectEnum.TextAsset_t));
            Main();
            // An empty scene, a bundle path that is only the extension, and a loader disposed
            // before load are each requests that must end without any event.
            Heard noScene = Load(new SandyLoader(), Data(xml, U3dObjectEnum.TextAsset_t, ""));
            Heard badPath = Load(new SandyLoader(), Data(Dir + "/.assetbundle", U3dObjectEnum.Gameobject_t));
            SandyLoader gone = new SandyLoader();
            gone.Dispose();
            Heard disposed = Load(gone, Data(xml, U3dObjectEnum.TextAsset_t));
            ResTempData closed = SandyUITools.createResData();
            closed.assetId = "popwin/closedWin";
            closed.scene = "closedWin";   // a popup scene not (or no longer) shown
            Heard notShown = Listen(SandyGameCache.createFromRes(closed));
            // Five frames give any event time to arrive before the test asserts that none did.
            Host.Run(5);
            foreach (Heard h in new[] { beforeCore, noScene, badPath, disposed, notShown }) Assert.False(h.Ended);
        }

        [Fact]
        public void AFailedSharedLoadErrorsEveryLoaderAndARetryLoadsAfresh()
        {
            Start();
            Main();
            Write("www/cdn/Patches.xml", "<p/>");
            // The server answers this path with status 500 until Fail is set back to 0 below.
            Serve().Files.Fail("cdn/Patches.xml", 500);
            string url = Server.HttpUrl + "/cdn/Patches.xml";
            Heard a = Load(new SandyLoader(), Data(url, U3dObjectEnum.TextAsset_t));
            Heard b = Load(new SandyLoader(), Data(url, U3dObjectEnum.TextAsset_t));
            Assert.True(GameState.Until(() => a.Ended && b.Ended, 600));
            Assert.Single(a.error);
            Assert.Single(b.error);
            // After the failure the shared load is no longer held by ResManager. The retry
            // therefore starts a new download: two GETs in all, one shared by both failed loaders
            // and one for the retry.
            Assert.Null(ResManager.getResLoad(Data(url, U3dObjectEnum.TextAsset_t)));

            Server.Files.Fail("cdn/Patches.xml", 0);
            Heard retry = Load(new SandyLoader(), Data(url, U3dObjectEnum.TextAsset_t));
            Assert.True(GameState.Until(() => retry.Ended, 600));
            Assert.Single(retry.complete);
            Assert.Equal(2, Gets("/cdn/Patches.xml"));
        }

        [Fact]
        public void ALoaderThatLeavesHandsTheSharedLoadToTheNextOne()
        {
            Start();
            Main();
            Write("www/cdn/bg.png", Png(4, 4));
            string url = Serve().HttpUrl + "/cdn/bg.png";
            SandyLoader first = new SandyLoader();
            Heard a = Load(first, Data(url, U3dObjectEnum.Texture2D_t));
            Heard b = Load(new SandyLoader(), Data(url, U3dObjectEnum.Texture2D_t));

            // Disposing the first loader during the download hands the result to b; a gets no
            // event, and the file is still fetched only once.
            first.Dispose();

            Assert.True(GameState.Until(() => b.Ended, 600));
            Assert.Single(b.complete);
            Assert.False(a.Ended);
            Assert.Equal(1, Gets("/cdn/bg.png"));
        }

        [Fact]
        public void XmlLoadsRunTwoAtATime()
        {
            Start();
            Main();
            Serve();
            List<SandyLoader> loaders = new List<SandyLoader>();
            List<Heard> heard = new List<Heard>();
            for (int i = 0; i < 3; i++)
            {
                Server.Files.Put("cfg/c" + i + ".xml", "<c" + i + "/>");
                SandyLoader l = new SandyLoader();
                loaders.Add(l);
                heard.Add(Load(l, Data(Server.HttpUrl + "/cfg/c" + i + ".xml", U3dObjectEnum.TextAsset_t, SandySceneEnum.scene90)));
            }
            // Right after the three loads of scene90 start, only the first two are loading, and
            // the third waits its turn.
            Assert.Equal(new[] { true, true, false }, loaders.ConvertAll(l => l.isLoading));
            Assert.True(GameState.Until(() => heard.TrueForAll(h => h.Ended), 600));
            Assert.Equal("<c2/>", loaders[2].getText());
        }

        [Fact]
        public void SynchronousBundleLoadsAreSpreadOverFrames()
        {
            Start();
            Main();
            List<Heard> heard = new List<Heard>();
            for (int i = 0; i < 9; i++)
            {
                Write("StreamingAssets/res/ui/b" + i + ".assetbundle/b" + i + ".prefab", "b" + i);
                ResTempData d = Data(Path.Combine(Streaming, "res/ui/b" + i + ".assetbundle"), U3dObjectEnum.Gameobject_t);
                // async false asks for a synchronous bundle load; those are spread over frames
                // unless Lua has switched them to load at once.
                d.async = false;
                if (i == 7) SandyLuaIO.setAssetBundleLoad(true);   // Lua: at once from now on
                heard.Add(Load(new SandyLoader(), d));
            }
            // Seven loads are made before the switch and two after it. Two end during load itself,
            // five more after the first frame, and the last two after the second frame, all nine
            // with one complete.
            Assert.Equal(2, heard.FindAll(h => h.Ended).Count);
            Host.Frame();
            Assert.Equal(7, heard.FindAll(h => h.Ended).Count);
            Host.Frame();
            Assert.Equal(9, heard.FindAll(h => h.complete.Count == 1).Count);
            SandyLuaIO.setAssetBundleLoad(false);
        }

        [Fact]
        public void ABundleLetGoIsKeptASecondForTheNextLoad()
        {
            Start();
            Main();
            Write("StreamingAssets/res/ui/bag.assetbundle/bag.prefab", "bag");
            string bag = Path.Combine(Streaming, "res/ui/bag.assetbundle");
            ResManager.registerScene("bagWin");
            ResManager.registerScene("shopWin");
            Heard first = Load(new SandyLoader(), Data(bag, U3dObjectEnum.Gameobject_t, "bagWin"));
            Assert.True(GameState.Until(() => first.Ended, 100));
            // The complete event of a bundle load carries the ResTempData, whose asset is the
            // opened AssetBundle.
            AssetBundle ab = ((ResTempData)first.complete[0].data).asset;

            ResManager.removeByScene("bagWin");
            Host.Run(SandyEngConfig.targetFrameRate / 2);
            // Half a second of frames after bagWin lets go, the bundle is still held, so a load
            // for shopWin gets the same AssetBundle object.
            Heard again = Load(new SandyLoader(), Data(bag, U3dObjectEnum.Gameobject_t, "shopWin"));
            Assert.True(GameState.Until(() => again.Ended, 100));
            Assert.Same(ab, ((ResTempData)again.complete[0].data).asset);

            ResManager.removeByScene("shopWin");
            // After shopWin lets go, targetFrameRate − 2 frames leave the bundle loaded and three
            // more unload it. The release comes about one second of frames after the last scene
            // lets go.
            Host.Run(SandyEngConfig.targetFrameRate - 2);
            Assert.NotEmpty(ab.GetAllAssetNames());
            Host.Run(3);
            Assert.Empty(ab.GetAllAssetNames());
        }

        [Fact]
        public void ALaterPatchPackageReplacesTheFileOfAnEarlierOne()
        {
            Start();
            Main();
            SandyCore.forcePC = true;
            string base1 = Write("persistent/update/1/0_1.pkg", Zip(Entry("res/ui/bag.assetbundle", Zip(Entry("bag.prefab", "bag\nv1")))));
            string next = Write("persistent/update/1/1.pkg", Zip(Entry("res/ui/bag.assetbundle", Zip(Entry("bag.prefab", "bag\nv2")))));
            // The packages are parsed in this order, and the bundle inside the one parsed second
            // is the one loaded.
            UpdateVerControl.parser(new FileInfo(base1));
            UpdateVerControl.parser(new FileInfo(next));

            Heard h = Load(new SandyLoader(), Data(SandyServices.ui + "/bag.assetbundle", U3dObjectEnum.Gameobject_t));
            Assert.True(GameState.Until(() => h.Ended, 100));
            GameObject bag = (GameObject)((ResTempData)h.complete[0].data).gameObj;
            // The prefab's second line is v1 or v2, so finding v2 and not v1 shows which package's
            // bundle was read.
            Assert.NotNull(bag.transform.Find("v2"));
            Assert.Null(bag.transform.Find("v1"));
        }

        [Fact]
        public void DownloadThreadsFetchIntoTheCacheFileWithProgress()
        {
            Start();
            Main();
            // The finally block turns the flag back off even when an assertion fails, so the other
            // tests are not affected.
            SandyLoader.load_flag2 = true;   // downloads on the download threads
            try
            {
                string big = new string('x', 400000);
                Write("www/cdn/notice.txt", big);
                ResTempData d = Data(Serve().HttpUrl + "/cdn/notice.txt", U3dObjectEnum.TextAsset_t);
                // With a clientURL, the download is also written to this cache file.
                d.clientURL = Path.Combine(Cache, "notice.txt");
                SandyLoader loader = new SandyLoader();
                Heard h = Load(loader, d);
                Assert.True(GameState.Until(() => h.Ended, 600));
                Assert.Single(h.complete);
                // The 400 000-character body must arrive unchanged, both in the cache file and in
                // getText.
                Assert.Equal(big, File.ReadAllText(d.clientURL));
                Assert.Equal(big, loader.getText());
                Assert.NotEmpty(h.progress);
                // Every progress event carries a fraction from 0 to 1 in data and a text ending in
                // % in data2.
                Assert.All(h.progress, e => Assert.InRange((float)e.data, 0f, 1f));
                Assert.All(h.progress, e => Assert.EndsWith("%", (string)e.data2));
            }
            finally { SandyLoader.load_flag2 = false; }
        }
    }
}
