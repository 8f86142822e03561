/*
 * Runs SandyLoader over each kind of source: files on disk, Resources, bundle paths under
 * StreamingAssets, zip archives, a local HTTP server and applied patch packages. The Load helper
 * listens, starts the load and waits, so every request below has already ended when the helper
 * returns. Results are read from the events: complete has the loader as target and the ResTempData
 * as data. Which ResTempData field holds the loaded object depends on the requested type.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Game.Tests.Resources.ResScene;

namespace Game.Tests.Resources
{
    // SandyLoader, as Loading1-4, SandyImage and the popups use it.
    public class LoaderTests : ResTest
    {
        /// <summary>
        /// Fails, with the url in the message, when neither complete nor error arrives within 600
        /// steps.
        /// </summary>
        static Heard Load(SandyLoader loader, ResTempData d)
        {
            Heard h = Listen(loader);
            loader.load(d);
            Assert.True(GameState.Until(() => h.Ended, 600), "no complete or error for " + d.url);
            return h;
        }

        [Fact]
        public void LoadsEachKindFromDisk()
        {
            Start();
            Main();
            string xml = Write("files/version.xml", "<v>7</v>");
            string png = Write("files/icon.png", Png(5, 3));
            string ogg = Write("files/click.ogg", new byte[] { 1, 2, 3 });
            string zip = Write("files/list.zip", Zip(Entry("server_list.json", "{\"a\":1}")));
            Write("StreamingAssets/res/ui/bag.assetbundle/bag.prefab", "bag RectTransform");
            Write("Resources/config/settings.txt", "debug=1");

            SandyLoader text = new SandyLoader();
            Heard h = Load(text, Data(xml, U3dObjectEnum.TextAsset_t));
            Assert.Equal("<v>7</v>", text.getText());
            // The complete event's target is the loader itself.
            Assert.Same(text, h.complete[0].target);

            h = Load(new SandyLoader(), Data(png, U3dObjectEnum.Texture2D_t));
            Assert.Equal(5, ((ResTempData)h.complete[0].data).assetTexure.width);

            h = Load(new SandyLoader(), Data(ogg, U3dObjectEnum.AudioClip_t));
            Assert.NotNull(((ResTempData)h.complete[0].data).assetClip);

            // A zip requested as text with a clientURL is unpacked into that folder, so
            // server_list.json ends up in out.
            ResTempData unzip = Data(zip, U3dObjectEnum.TextAsset_t);
            unzip.clientURL = Path.Combine(Dir, "out");
            h = Load(new SandyLoader(), unzip);
            Assert.Single(h.complete);
            Assert.Equal("{\"a\":1}", File.ReadAllText(Path.Combine(Dir, "out", "server_list.json")));

            h = Load(new SandyLoader(), Data(Path.Combine(Streaming, "res/ui/bag.assetbundle"), U3dObjectEnum.Gameobject_t));
            // For a bundle path, gameObj holds the prefab named after the bundle.
            Assert.Equal("bag", ((ResTempData)h.complete[0].data).gameObj.name);

            // a Resources text kept in a cache file (as Loading2 keeps the version settings)
            ResTempData res = Data("config/settings", U3dObjectEnum.TextAsset_t);
            res.userResourcesLoad = true;
            // Besides being loaded, the Resources text is written to this cache path.
            res.clientURL = Path.Combine(Cache, "version.xml");
            h = Load(new SandyLoader(), res);
            Assert.Equal("debug=1", ((ResTempData)h.complete[0].data).assetText);
            // TrimEnd allows for trailing whitespace written after the text in the cache file.
            Assert.Equal("debug=1", File.ReadAllText(res.clientURL).TrimEnd());
            res.async = false;                 // the same, loaded at once
            res.scene = SandySceneEnum.scene60;
            h = Load(new SandyLoader(), res);
            Assert.Equal("debug=1", ((ResTempData)h.complete[0].data).assetText);
        }

        [Fact]
        public void AReusedLoaderUnzipsEachZipIntoTheLuaCache()
        {
            Start();
            Main();
            SandyCore.forcePC = true;   // lua.zip is unzipped into the cache on the release paths
            // One loader is reused for both zips. Each run must hand back its own cache
            // dictionary, keyed by the lua file's name without the extension.
            SandyLoader loader = new SandyLoader();
            foreach (string name in new[] { "a", "b" })
            {
                ResTempData d = Data(Write("files/" + name + ".zip", Zip(Entry(name + ".lua", "return 1"))), U3dObjectEnum.TextAsset_t);
                d.unziptoCache = true;
                Heard h = Load(loader, d);
                object cache = ((ResTempData)h.complete[0].data).data;
                Assert.True(cache is System.Collections.Generic.Dictionary<string, byte[]>, "no cache for " + name);
                Assert.True(((System.Collections.Generic.Dictionary<string, byte[]>)cache).ContainsKey(name));
            }
        }

        [Fact]
        public void LoadsEachKindOverHttpWithProgressAndCacheFile()
        {
            Start();
            Main();
            Write("www/cdn/version.xml", "<v>8</v>");
            Write("www/cdn/icon.png", Png(6, 2));
            Write("www/cdn/click.ogg", new byte[] { 4, 5 });
            Write("www/cdn/notice.txt", "hello");
            Write("www/cdn/list.zip/server_list.json", "{\"b\":2}");
            // The bundle served over HTTP is written as a zip with one entry, bag.prefab.
            Write("www/cdn/bag.assetbundle", Zip(Entry("bag.prefab", "bag RectTransform")));
            string cdn = Serve().HttpUrl + "/cdn/";

            SandyLoader text = new SandyLoader();
            Heard h = Load(text, Data(cdn + "version.xml", U3dObjectEnum.TextAsset_t));
            Assert.Equal("<v>8</v>", text.getText());
            // Over HTTP the loader reports progress, with a float in data and a percentage text in
            // data2.
            Assert.NotEmpty(h.progress);
            Assert.IsType<float>(h.progress[0].data);
            Assert.EndsWith("%", (string)h.progress[0].data2);

            h = Load(new SandyLoader(), Data(cdn + "icon.png", U3dObjectEnum.Texture2D_t));
            Assert.Equal(6, ((ResTempData)h.complete[0].data).assetTexure.width);

            h = Load(new SandyLoader(), Data(cdn + "click.ogg", U3dObjectEnum.AudioClip_t));
            Assert.NotNull(((ResTempData)h.complete[0].data).assetClip);

            h = Load(new SandyLoader(), Data(cdn + "bag.assetbundle", U3dObjectEnum.Gameobject_t));
            // The bundle read over HTTP lists bag.prefab among its asset names.
            Assert.Contains("bag.prefab", ((ResTempData)h.complete[0].data).asset.GetAllAssetNames());

            // with a clientURL the file is downloaded there; text, images and sounds are then read from it
            ResTempData zip = Data(cdn + "list.zip", U3dObjectEnum.TextAsset_t);
            zip.clientURL = Path.Combine(Cache, "list.zip");
            h = Load(new SandyLoader(), zip);
            Assert.Single(h.complete);
            // The file at clientURL holds the server's bytes for list.zip unchanged.
            Assert.Equal(Server.Files.Get("cdn/list.zip"), File.ReadAllBytes(zip.clientURL));

            ResTempData cached = Data(cdn + "notice.txt", U3dObjectEnum.TextAsset_t);
            cached.clientURL = Path.Combine(Cache, "notice.txt");
            SandyLoader cacher = new SandyLoader();
            Load(cacher, cached);
            Assert.Equal("hello", File.ReadAllText(cached.clientURL));
            // The text is read back from the cache file it was downloaded into.
            Assert.Equal("hello", cacher.getText());
        }

        [Fact]
        public void HttpErrorAndMissingFilesEndInTheErrorEvent()
        {
            Start();
            Main();
            Write("www/cdn/Patches.xml", "<p/>");
            // The server answers this path with 404 for every request below.
            Serve().Files.Fail("cdn/Patches.xml", 404);
            string url = Server.HttpUrl + "/cdn/Patches.xml";

            SandyLoader http = new SandyLoader();
            Heard h = Load(http, Data(url, U3dObjectEnum.TextAsset_t));
            Assert.Single(h.error);
            Assert.Same(http, h.error[0].target);
            // getError reports the HTTP status code.
            Assert.Contains("404", http.getError());

            ResTempData download = Data(url, U3dObjectEnum.TextAsset_t);
            download.clientURL = Path.Combine(Cache, "Patches.xml");
            h = Load(new SandyLoader(), download);
            Assert.Single(h.error);
            // A failed download leaves no file at clientURL.
            Assert.False(File.Exists(download.clientURL));

            h = Load(new SandyLoader(), Data(Path.Combine(Dir, "none.png"), U3dObjectEnum.Texture2D_t));
            // A missing file on disk ends in an error event, for images as well as for bundles.
            Assert.Single(h.error);

            h = Load(new SandyLoader(), Data(Path.Combine(Streaming, "res/ui/none.assetbundle"), U3dObjectEnum.Gameobject_t));
            Assert.Single(h.error);
        }

        [Fact]
        public void LoadsBundlesFromAnAppliedPatchPackage()
        {
            Start();
            Main();
            Write("StreamingAssets/res/ui/bag.assetbundle/bag.prefab", "bag RectTransform");
            string pkg = Write("persistent/update/1/1.pkg", Zip(
                Entry("res/ui/bag.assetbundle", Zip(Entry("bag.prefab", "bag RectTransform\nnew RectTransform"))),
                Entry("res/ui/icons/gold.assetbundle", Zip(Entry("gold.png", Png(7, 7))))));
            // Parsing the package registers its bundles. Loads of these paths then read the
            // package copies rather than the StreamingAssets bundle written above.
            UpdateVerControl.parser(new FileInfo(pkg));
            SandyCore.forcePC = true;   // a PC run that takes the release paths, as a phone does

            Heard h = Load(new SandyLoader(), Data(SandyServices.ui + "/bag.assetbundle", U3dObjectEnum.Gameobject_t));
            ResTempData bag = (ResTempData)h.complete[0].data;
            // haveResInPKG marks that the bundle came from a package, and the new child shows the
            // package copy was used.
            Assert.True(bag.haveResInPKG);
            Assert.NotNull(((GameObject)bag.gameObj).transform.Find("new"));

            // a plain UI path is the UI bundle of that name
            h = Load(new SandyLoader(), Data("icons/gold.png", U3dObjectEnum.Texture2D_t));
            // The 7 by 7 gold.png comes from the package's icons/gold.assetbundle.
            Assert.Equal(7, ((ResTempData)h.complete[0].data).assetTexure.width);
        }
    }
}
