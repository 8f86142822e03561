/*
 * Checks ResManager's per-scene registry through the loaders that use it. Each fact starts a fresh
 * engine and scene "main", serves files from the loopback server and loads them with SandyLoader.
 * It then reads the registry entry's reference count, which loaders are disposed, whether textures
 * are destroyed, and how many GET requests the server saw. Png, Gets and Load share the static
 * Server, so Png (which starts the server) must run before Gets or any use of Server.
 * ResTest.Dispose clears the server and the registries after each fact.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Resources.ResScene;

namespace Game.Tests.Resources
{
    // ResManager's per-scene registry (ResLoadScene, ResLoadAssetBundle, ResLoadQueue) under the loaders.
    public class RegistryTests : ResTest
    {
        /// <summary>
        /// Writes an 8x8 PNG under www/cdn and returns its URL. The server starts only on the first
        /// call, so every Png in one fact shares one server. ResScene.Png is qualified because this
        /// method's name hides it.
        /// </summary>
        static string Png(string name)
        {
            Write("www/cdn/" + name, ResScene.Png(8, 8));
            return (Server ?? Serve()).HttpUrl + "/cdn/" + name;
        }

        /// <summary>
        /// Counts recorded request lines that begin with "GET /cdn/" plus the name, so one download
        /// of a file counts 1. It reads Server directly, so Png must have run before it.
        /// </summary>
        static int Gets(string name)
        {
            return Server.Requests.FindAll(r => r.StartsWith("GET /cdn/" + name)).Count;
        }

        static Heard Load(string url, int type, string scene)
        {
            SandyLoader loader = new SandyLoader();
            Heard h = Listen(loader);
            loader.load(Data(url, type, scene));
            return h;
        }

        [Fact]
        public void TwoLoadsOfOneResourceShareOneLoadAndCountReferences()
        {
            Start();
            Main();
            string url = Png("bg.png");
            // Same URL, type and scene twice: the assertions below expect one download, one shared
            // Texture2D and a reference count of 2.
            Heard a = Load(url, U3dObjectEnum.Texture2D_t, SandySceneEnum.scene50);
            Heard b = Load(url, U3dObjectEnum.Texture2D_t, SandySceneEnum.scene50);
            Assert.True(GameState.Until(() => a.Ended && b.Ended, 600));
            Assert.Equal(1, Gets("bg.png"));
            ResTempData da = (ResTempData)a.complete[0].data, db = (ResTempData)b.complete[0].data;
            Texture2D tex = da.assetTexure;
            Assert.Same(tex, db.assetTexure);
            ResLoadAssetBundle entry = ResManager.getResLoad(da);
            Assert.Equal(2, entry.refTotal);

            // each holder lets go once: the resource goes with the last one, and its loader with it
            ResManager.removeFromCache(db);
            // After the first release the count has dropped but the entry stays, since one holder
            // remains.
            Assert.Same(entry, ResManager.getResLoad(da));
            ResManager.removeFromCache(da);
            // One frame runs before the checks, because GameMain's per-frame pump does the queued
            // disposing.
            Host.Frame();
            Assert.Null(ResManager.getResLoad(da));
            // The == operator is used rather than Assert.Null: a destroyed Unity object compares
            // equal to null while the reference itself is still set.
            Assert.True(tex == null);
            Assert.True(((SandyLoader)a.complete[0].target).isDispose);
        }

        [Fact]
        public void RemoveBySceneAndByTypeFreeWhatTheyHeld()
        {
            Start();
            Main();
            ResManager.registerScene("bagWin", false);
            Write("Resources/popwin/bagWin.prefab", "bagWin RectTransform");
            Write("www/cdn/lang.xml", "<l/>");
            // The xml URL is built from Server directly, which only works because the Png call
            // just before it started the server.
            string icon = Png("icon.png"), xml = Server.HttpUrl + "/cdn/lang.xml";
            Heard inPop = Load(icon, U3dObjectEnum.Texture2D_t, "bagWin");
            Heard shared = Load(icon, U3dObjectEnum.Texture2D_t, SandySceneEnum.scene50);
            Heard text = Load(xml, U3dObjectEnum.TextAsset_t, SandySceneEnum.scene90);
            ResTempData view = SandyUITools.createResData();
            view.assetId = "popwin/bagWin";
            view.scene = "bagWin";
            SandyAssetLoader viewLoader = SandyGameCache.createFromRes(view);
            Heard v = Listen(viewLoader);
            Assert.True(GameState.Until(() => inPop.Ended && shared.Ended && text.Ended && v.Ended, 600));
            // The icon and the popup view are the two entries held under "bagWin". The same icon
            // loaded under scene50 counts there, not here.
            Assert.Equal(2, ResLoadScene.getTotalInScene("bagWin"));

            // the popup closes (SandyPopupwinManager): its resources, its loaders and its scene go
            ResManager.removeByScene("bagWin");
            Assert.Equal(0, ResLoadScene.getTotalInScene("bagWin"));
            Assert.True(((SandyLoader)inPop.complete[0].target).isDispose);
            Assert.False(ResManager.sceneIsShow("bagWin"));
            // The icon's scene50 entry outlives the popup's removal, so removing one scene leaves
            // another scene's hold on the same URL alone.
            Assert.NotNull(ResManager.getResLoad((ResTempData)shared.complete[0].data));

            // after boot the texts are let go (Loading3), the rest stays
            ResManager.removeByType(U3dObjectEnum.TextAsset_t);
            Assert.Null(ResManager.getResLoad((ResTempData)text.complete[0].data));
            Assert.NotNull(ResManager.getResLoad((ResTempData)shared.complete[0].data));
        }

        [Fact]
        public void DeferredDisposeWaitsItsTimeAndANewLoadKeepsTheResource()
        {
            Start();
            Main();
            // Turns on deferred disposal, so removeFromCache starts a countdown instead of freeing
            // at once.
            ResManager.laterDisposeResBool = true;   // as Loading sets it once the game runs
            string url = Png("map.png");
            Heard first = Load(url, U3dObjectEnum.Texture2D_t, SandySceneEnum.scene50);
            Assert.True(GameState.Until(() => first.Ended, 600));
            ResTempData d = (ResTempData)first.complete[0].data;
            Texture2D tex = d.assetTexure;

            ResManager.removeFromCache(d);
            Host.Run(SandyEngConfig.targetFrameRate / 2);
            // Half a second's worth of frames into the countdown, the same URL loads again. It
            // completes inside load with no frame run and no new GET, and after two more seconds
            // the entry is still there: the new load cancelled the pending dispose.
            Heard again = Load(url, U3dObjectEnum.Texture2D_t, SandySceneEnum.scene50);
            Assert.Single(again.complete);
            Assert.Equal(1, Gets("map.png"));
            Host.Run(SandyEngConfig.targetFrameRate * 2);
            Assert.NotNull(ResManager.getResLoad(d));

            ResManager.removeFromCache(d);
            // The second release is timed: after targetFrameRate - 2 frames the entry and texture
            // survive, and after 3 more (targetFrameRate + 1 in all) both are gone, so the delay
            // is about one second of frames.
            Host.Run(SandyEngConfig.targetFrameRate - 2);
            Assert.NotNull(ResManager.getResLoad(d));
            Assert.True(tex != null);
            Host.Run(3);
            Assert.Null(ResManager.getResLoad(d));
            Assert.True(tex == null);
        }

        [Fact]
        public void AClosedPopupsLateCompletionIsDropped()
        {
            Start();
            Main();
            Write("Resources/popwin/shopWin.prefab", "shopWin RectTransform");
            Transform container = new GameObject("popwinContainer").transform;
            ResManager.registerScene("shopWin", false);
            ResTempData view = SandyUITools.createResData();
            view.assetId = "popwin/shopWin";
            view.scene = "shopWin";
            view.parent = container;
            bool called = false;
            view.dataCallback = (o, dd) => called = true;
            Heard h = Listen(SandyGameCache.createFromRes(view));

            // The scene is removed right after the view's load starts, before any frame could
            // finish it. Ten frames later no completion has fired, the data callback was never
            // called and nothing was parented to the container.
            ResManager.removeByScene("shopWin");
            Host.Run(10);
            Assert.False(h.Ended);
            Assert.False(called);
            Assert.Equal(0, container.childCount);
        }
    }
}
