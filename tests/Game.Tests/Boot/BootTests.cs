using System;
using System.IO;
using System.Linq;
using LoopbackServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests.Boot
{
    // The boot as the Player starts it (stubs/Player): boot scene, scene "main", the loading chain
    // over the loopback server, the hand-off to Lua.
    public class BootTests : IDisposable
    {
        BootScene boot;

        public void Dispose()
        {
            if (boot != null) boot.Dispose();
        }

        [Fact]
        public void FirstInstallBootsFromTheBootSceneThroughConfigServerListAndPatchesToTheMainLuaModule()
        {
            boot = new BootScene();

            // the boot scene laid out around 640x1136 (a 1080x2160 screen: bars above and below),
            // the sdk and shake objects, the base bundles, then scene "main"
            Assert.True(boot.Run(() => GameLoading.instance.m_rootRT != null, 30));
            RectTransform bootRoot = GameLoading.instance.m_rootRT;
            Assert.True(boot.Run(() => ((RectTransform)bootRoot.Find("topBlock")).sizeDelta.y > 0, 30)); // once the canvas takes the new match
            Assert.Equal(new Vector2(640, 72), ((RectTransform)bootRoot.Find("topBlock")).sizeDelta);
            Assert.Equal(new Vector2(640, 72), ((RectTransform)bootRoot.Find("bottomBlock")).sizeDelta);
            Assert.Equal(0f, ((RectTransform)bootRoot.Find("leftBlock")).sizeDelta.x);
            Assert.NotNull(GameObject.Find("sdk").GetComponent<SDK>());
            Assert.False(GameObject.Find("shake").GetComponent<ShakePhone>().enabled);
            Assert.NotNull(GameLoading.resshared);
            Assert.True(boot.Run(() => GameLoading.dengluAB != null, 30));
            Assert.True(boot.Run(() => BootScene.Logged("loadMainLua, Main"), 1500));
            Assert.Equal("main", SceneManager.GetActiveScene().name);

            // main scene: core, UI root letterbox and containers, loading screen, loading chain
            Assert.True(SandyCore.inited);
            RectTransform root = (RectTransform)SandyUIRoot.root.transform;
            Assert.Equal(1280f, root.rect.height);
            Assert.Equal(new Vector2(640, 72), ((RectTransform)root.Find("topBlock")).sizeDelta);
            Assert.Equal(new Vector2(640, 72), ((RectTransform)root.Find("bottomBlock")).sizeDelta);
            Assert.Equal(0f, ((RectTransform)root.Find("leftBlock")).sizeDelta.x);
            Assert.NotNull(root.Find("sceneContainer"));
            Assert.Same(root, SandyPopupwinManager.confirmPopContainer.transform.parent);
            Assert.NotNull(SandyUIRoot.root.getUILoading());
            Assert.Same(root, SandyUIRoot.root.getUILoading().transform.parent);
            Assert.NotNull(Loading.Instance().ld1);

            // packaged AppConfig read; the first install wiped the cache and wrote the version file
            Assert.Equal("1.0.0", SandyCore.packclientVersion.APPVERSION);
            Assert.Equal("1.0.0", SandyCore.clientVersion.APPVERSION);
            Assert.True(Loading.isFirstInstall);
            Assert.True(BootScene.Logged("removeAllCache"));
            Assert.Contains("APPVERSION=\"1.0.0\"", File.ReadAllText(VersionControl.getXMLPath()));

            // clientConf.json from the mirror over HTTPS
            Assert.Equal(boot.Server.HttpsUrl, SandyServices.clientConfURL);
            Assert.Equal("1.0.0", SandyCore.httpVersion.app_version);
            Assert.Equal(1, boot.Requests("/version/GAME/client/pc_standin/1/clientConf.json"));

            // SDK init through the stand-in of the native SDK, answered to the game
            Assert.True(BootScene.Logged("\"eventName\":\"setLanguage\""));
            Assert.True(BootScene.Logged("\"eventName\":\"doInit\""));
            Assert.True(BootScene.Logged("=== proxyToGame === | eventName : sdk_init"));
            Assert.True(BootScene.Logged("Loading1.init"));

            // server list downloaded as a zip, unzipped into the cache and read
            Assert.Equal(1, boot.Requests("/version/GAME/client/group1/1/server_list.zip"));
            Assert.Contains("Stand-in server", SandyServices.serverListStr);
            Assert.Equal(2, SandyLuaIO.loadServerListError);
            Assert.True(File.Exists(Path.Combine(boot.Persistent, "server_list.json")));

            // Patches.xml read, the base package of version 2 downloaded and CRC-checked
            Assert.Equal(1, boot.Requests("/patch/1.0.0/Patches.xml"));
            Assert.Equal(2, SandyCore.patches.MaxVersion);
            string pkg = Path.Combine(boot.Persistent, "update", "1.0.0", "0_2.pkg");
            Assert.Equal(boot.Server.Files.Crc("patch/1.0.0/0_2.pkg"), Crc32.Text(File.ReadAllBytes(pkg)));
            Assert.Equal(0, boot.Requests("/patch/1.0.0/2.pkg"));

            // the package and lua.zip (with its password) in the Lua caches, the main module run
            Assert.Contains(UpdateVerControl.lst_path.Keys, k => k.Contains("patchinfo"));
            Assert.True(SandyEngConfig.luaInit);
            Assert.NotNull(BootScene.Lua.GetFunction("Main", false)); // defined by the main module of lua.zip as it ran
            Assert.Equal("0_2", BootScene.Lua.DoString<string>("return require('PatchInfo').package"));

            // telemetry to the SDK and the report form POSTs received by the server
            Assert.True(BootScene.Logged("\"eventName\":\"collectGameStart\""));
            Assert.Contains(boot.Server.Reports, r => r.Path == "/collect/game/mobileConfig.do" && r.Fields["state"] == "10");
            Assert.Contains(boot.Server.Reports, r => r.Fields.ContainsKey("state") && r.Fields["state"] == "170");
            Assert.DoesNotContain(Host.Log, l => l.Contains("192.168.")); // the test builds' fixed address stays out of reach
        }

        [Fact]
        public void ASecondStartKeepsTheCacheAndTakesOnlyTheIncrementalPackageResumingItsPartialDownload()
        {
            string cache = Path.Combine(Path.GetTempPath(), "boot-tests-cache-" + Guid.NewGuid().ToString("N"));
            try
            {
                // first start: the server publishes patch version 1, a base package only
                boot = new BootScene(www => File.Copy(Path.Combine(www, "patch/1.0.0/Patches.1.xml"), Path.Combine(www, "patch/1.0.0/Patches.xml"), true), cache: cache);
                Assert.True(boot.Run(() => BootScene.Logged("loadMainLua, Main"), 1500));
                Assert.Equal(1, SandyCore.clientVersion.res_v);
                boot.Dispose();

                // second start: version 2 is out; an earlier attempt left part of 2.pkg behind
                boot = new BootScene(cache: cache);
                byte[] inc = boot.Server.Files.Get("patch/1.0.0/2.pkg");
                string part = Path.Combine(boot.Persistent, "update", "1.0.0", "2.pkg.tmp");
                File.WriteAllBytes(part, inc.Take(inc.Length / 2).ToArray());
                Assert.True(boot.Run(() => BootScene.Logged("loadMainLua, Main"), 1500));

                Assert.False(Loading.isFirstInstall);
                Assert.Equal(0, boot.Requests("server_list")); // the cached list, its version unchanged
                Assert.Equal(0, boot.Requests("0_2.pkg"));
                Assert.True(BootScene.Logged("Exists file")); // resumed from the part
                Assert.Equal(inc, File.ReadAllBytes(Path.Combine(boot.Persistent, "update", "1.0.0", "2.pkg")));
                Assert.Equal(2, SandyCore.clientVersion.res_v);
                Assert.Equal("2.pkg", Path.GetFileName(UpdateVerControl.lst_path.First(kv => kv.Key.Contains("patchinfo")).Value.updateFile));
                Assert.Equal("2", BootScene.Lua.DoString<string>("return require('PatchInfo').package"));
            }
            finally
            {
                boot.Dispose();
                boot = null;
                try { Directory.Delete(cache, true); } catch (Exception) { }
            }
        }

        [Fact]
        public void ASecondStartWithAnOlderCopyOfTheIncrementalPackageInTheCacheKeepsTheFreshDownload()
        {
            string cache = Path.Combine(Path.GetTempPath(), "boot-tests-cache-" + Guid.NewGuid().ToString("N"));
            try
            {
                boot = new BootScene(www => File.Copy(Path.Combine(www, "patch/1.0.0/Patches.1.xml"), Path.Combine(www, "patch/1.0.0/Patches.xml"), true), cache: cache);
                Assert.True(boot.Run(() => BootScene.Logged("loadMainLua, Main"), 1500));
                boot.Dispose();

                // an earlier download left a 2.pkg that the server has since replaced
                boot = new BootScene(cache: cache);
                string pkg = Path.Combine(boot.Persistent, "update", "1.0.0", "2.pkg");
                File.WriteAllBytes(pkg, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
                Assert.True(boot.Run(() => BootScene.Logged("loadMainLua, Main"), 1500));

                Assert.False(BootScene.Logged("crc error"));
                Assert.Equal(boot.Server.Files.Get("patch/1.0.0/2.pkg"), File.ReadAllBytes(pkg));
                Assert.Equal(2, SandyCore.clientVersion.res_v);
            }
            finally
            {
                boot.Dispose();
                boot = null;
                try { Directory.Delete(cache, true); } catch (Exception) { }
            }
        }

        [Fact]
        public void AServerListZipThatCannotBeHadIsReadFromTheJsonListAfterTheRetries()
        {
            boot = new BootScene();
            boot.Server.Files.Fail("version/GAME/client/group1/1/server_list.zip", 503);
            Assert.True(boot.Run(() => SandyLuaIO.loadServerListError == 2, 900));
            Assert.Contains("Stand-in server", SandyServices.serverListStr);
            Assert.Equal(4, boot.Requests("server_list.zip")); // the first try and three retries
            Assert.Equal(1, boot.Requests("server_list.json"));
        }

        [Fact]
        public void AServerListZipThatDoesNotOpenIsReadFromTheJsonListAfterTheRetries()
        {
            boot = new BootScene();
            byte[] zip = boot.Server.Files.Get("version/GAME/client/group1/1/server_list.zip");
            boot.Server.Files.Put("version/GAME/client/group1/1/server_list.zip", zip.Take(zip.Length / 2).ToArray());
            Assert.True(boot.Run(() => SandyLuaIO.loadServerListError == 2, 900));
            Assert.Contains("Stand-in server", SandyServices.serverListStr);
            Assert.Equal(4, boot.Requests("server_list.zip")); // the first try and three retries
        }

        [Fact]
        public void APackageWhoseCrcIsNotTheManifestsIsNotKeptAndTheBootStopsAtARetryDialog()
        {
            boot = new BootScene(www => BootScene.Edit(www, "patch/1.0.0/Patches.xml", s => s.Replace("Crc=\"{CRC:0_2.pkg}\"", "Crc=\"0BADC0DE\"")));
            SandyPopupwin dialog = boot.WaitDialog(1200);
            Assert.Equal(SandyLang.s8, BootScene.DialogText(dialog));
            Assert.True(BootScene.Logged("crc error"));
            Assert.False(File.Exists(Path.Combine(boot.Persistent, "update", "1.0.0", "0_2.pkg")));
            Assert.Equal(0, SandyCore.clientVersion.res_v);
            Assert.False(SandyEngConfig.luaInit);
        }

        [Fact]
        public void APackageTooSmallToBeOneStopsTheBootAtARetryDialog()
        {
            boot = new BootScene(www =>
            {
                Directory.Delete(Path.Combine(www, "patch/1.0.0/0_2.pkg"), true);
                File.WriteAllText(Path.Combine(www, "patch/1.0.0/0_2.pkg"), "abc"); // its CRC and size are the manifest's
            });
            SandyPopupwin dialog = boot.WaitDialog(1200);
            Assert.Equal(SandyLang.s8, BootScene.DialogText(dialog));
            Assert.False(SandyEngConfig.luaInit);
        }

        [Fact]
        public void LuaZipThatDoesNotOpenWithTheSettingsPasswordStopsTheBootAndQuitsWithACleanCache()
        {
            boot = new BootScene();
            string settings = Path.Combine(Host.ResourcesPath, "config", "settings.txt");
            File.WriteAllText(settings, File.ReadAllText(settings).Replace("luaZipPassword=", "luaZipPassword=not-"));
            SandyPopupwin dialog = boot.WaitDialog(1200);
            Assert.Equal(SandyLang.s10, BootScene.DialogText(dialog));
            Assert.False(dialog.transform.Find("btnNo").gameObject.activeSelf);
            Assert.False(SandyEngConfig.luaInit);

            BootScene.Click(dialog.transform.Find("btnOK"));
            Assert.True(Host.QuitRequested);
            Assert.False(File.Exists(Path.Combine(boot.Persistent, "lua.zip"))); // the next start is a first install
        }
    }
}
