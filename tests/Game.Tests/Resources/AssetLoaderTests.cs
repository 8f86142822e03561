/*
 * Drives SandyGameCache's create methods, each of which hands back a SandyAssetLoader, and waits
 * on that loader's complete or error event through Listen. Each test first writes its assets under
 * Resources or StreamingAssets, then starts the core with Start and Main before loading; one test
 * sets up the shared bundle before Main. The cases cover prefabs copied under a parent, views
 * taken from UI bundles, materials, sounds, text, the shared resources bundle and a missing
 * bundle.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Game.Tests.Resources.ResScene;

namespace Game.Tests.Resources
{
    // SandyAssetLoader through SandyGameCache, as the popups and Lua create views, materials and sounds.
    public class AssetLoaderTests : ResTest
    {
        /// <summary>
        /// Listens before waiting, then steps game state up to 600 times until the loader has
        /// raised complete or error. The assertion message reports a stall.
        /// </summary>
        static Heard Run(SandyAssetLoader loader)
        {
            Heard h = Listen(loader);
            Assert.True(GameState.Until(() => h.Ended, 600), "no complete or error");
            return h;
        }

        /// <summary>
        /// Builds request data through SandyUITools.createResData, so defaults come from the same
        /// factory the game uses, and sets only the asset id and an optional parent.
        /// </summary>
        static ResTempData Res(string assetId, Transform parent = null)
        {
            ResTempData d = SandyUITools.createResData();
            d.assetId = assetId;
            d.parent = parent;
            return d;
        }

        [Fact]
        public void CreatesPrefabMaterialAndSoundUnderAParent()
        {
            Start();
            Main();
            // The prefab text names the root and a child called list, which the instantiated copy
            // must keep.
            Write("Resources/popwin/bagWin.prefab", "bagWin RectTransform\nlist RectTransform");
            Write("Resources/mat/glow.mat", "sandy/SandyUIShader");
            Write("Resources/sound/click.ogg", new byte[] { 1 });
            Write("StreamingAssets/res/ui/shop.assetbundle/shopWin.prefab", "shopWin RectTransform");
            Transform container = new GameObject("popwinContainer").transform;

            // a popup's view, from Resources, with its callback (SandyPopupwinManager)
            ResTempData pop = Res("popwin/bagWin", container);
            // userResourcesLoad sends this request to Resources, since no url is given.
            pop.userResourcesLoad = true;
            GameObject called = null;
            pop.dataCallback = (o, d) => called = o as GameObject;
            Heard h = Run(SandyGameCache.createFromRes(pop));
            GameObject view = (GameObject)h.complete[0].data;
            // The data callback receives the same object that the complete event carries.
            Assert.Same(view, called);
            Assert.Same(container, view.transform.parent);
            Assert.NotNull(view.transform.Find("list"));
            // A valid scene shows the view was instantiated into the running scene, not returned
            // as the loaded prefab.
            Assert.True(view.scene.IsValid());

            // a view out of a UI bundle: the bundle is loaded first, then its prefab is copied
            ResTempData shop = Res("shopWin", container);
            // A url to the bundle plus an asset id makes the loader open the bundle and copy the
            // named prefab out of it.
            shop.url = Path.Combine(Streaming, "res/ui/shop.assetbundle");
            h = Run(SandyGameCache.createFromRes(shop));
            // The (Clone) suffix marks an instantiated copy of the bundle's prefab.
            Assert.Equal("shopWin(Clone)", ((GameObject)h.complete[0].data).name);
            Assert.Same(container, ((GameObject)h.complete[0].data).transform.parent);

            h = Run(SandyGameCache.createMaterial(Res("mat/glow")));
            // The material file holds only a shader name, which the loaded material must carry.
            Assert.Equal("sandy/SandyUIShader", ((Material)h.complete[0].data).shader.name);

            h = Run(SandyGameCache.createAudio(Res("sound/click")));
            // The sound's clip is named after its file without the extension.
            Assert.Equal("click", ((AudioClip)h.complete[0].data).name);
        }

        [Fact]
        public void APrefabLoadedWithoutACopyEndsInTheCompleteEvent()
        {
            Start();
            Main();
            Write("Resources/popwin/tip.prefab", "tip RectTransform");
            ResTempData d = Res("popwin/tip", new GameObject("popwinContainer").transform);
            // notInstantiate asks for the prefab itself, without a copy; the load still raises
            // exactly one complete.
            d.notInstantiate = true;
            Assert.Single(Run(SandyGameCache.createFromRes(d)).complete);
        }

        [Fact]
        public void EachViewOfOneBundleIsItsOwnAndANameItLacksIsAnError()
        {
            Start();
            Main();
            Write("StreamingAssets/res/ui/arms.assetbundle/sword.prefab", "sword RectTransform");
            Write("StreamingAssets/res/ui/arms.assetbundle/shield.prefab", "shield RectTransform");
            ResTempData sword = Res("sword");
            sword.url = Path.Combine(Streaming, "res/ui/arms.assetbundle");
            ResTempData shield = Res("shield");
            shield.url = sword.url;
            ResTempData bow = Res("bow");
            bow.url = sword.url;

            // Loading sword first opens the bundle. Shield then comes from that same bundle as its
            // own copy, while bow, which the bundle lacks, raises exactly one error.
            Run(SandyGameCache.createFromRes(sword));
            Assert.Equal("shield(Clone)", ((GameObject)Run(SandyGameCache.createFromRes(shield)).complete[0].data).name);
            Assert.Single(Run(SandyGameCache.createFromRes(bow)).error);
        }

        [Fact]
        public void ReadsTheTextOfATextAssetAndDecryptsNothing()
        {
            Start();
            Main();
            Write("Resources/config/lang.txt", "ok=确定");
            ResTempData d = Res("config/lang");
            d.type = U3dObjectEnum.TextAsset_t;
            SandyAssetLoader loader = new SandyAssetLoader();
            Heard h = Listen(loader);
            // Listen comes before load, so an event raised during load itself is not missed.
            loader.load(d);
            Assert.True(GameState.Until(() => h.Ended, 600));
            Assert.Equal("ok=确定", loader.getText());
            // SEncrypt has no decoder here: the text comes back as it is
            Assert.Equal("ok=确定", loader.getDecryptText());
        }

        [Fact]
        public void WithResourcesFromTheSharedBundleViewsComeFromResshared()
        {
            Start();
            Write("StreamingAssets/res/bundle/resshared.assetbundle/assets/gui/resources/popwin/tipWin.prefab", "tipWin RectTransform");
            // The shared bundle is opened and the flag is set before Main runs, so that Main can
            // index the bundle. The popup then comes out of that bundle, whose path mirrors
            // assets/gui/resources.
            GameLoading.resshared = AssetBundle.LoadFromFile(Path.Combine(Streaming, "res/bundle/resshared.assetbundle"));
            SandyCore.loadResoucesFromAB = true;
            Main();   // GameMain indexes the shared bundle
            ResTempData pop = Res("popwin/tipWin");
            pop.userResourcesLoad = true;
            Heard h = Run(SandyGameCache.createFromRes(pop));
            Assert.Equal("tipWin(Clone)", ((GameObject)h.complete[0].data).name);
        }

        [Fact]
        public void AViewOfAMissingBundleEndsInTheErrorEvent()
        {
            Start();
            Main();
            ResTempData shop = Res("shopWin", new GameObject("popwinContainer").transform);
            shop.url = Path.Combine(Streaming, "res/ui/shop.assetbundle");
            // Nothing is written at this url, so the load ends in one error and no complete.
            Heard h = Run(SandyGameCache.createFromRes(shop));
            Assert.Single(h.error);
            Assert.Empty(h.complete);
        }
    }
}
