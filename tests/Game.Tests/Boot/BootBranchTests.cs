/*
 * Drives the boot down the branches the default start skips, each test building a new BootScene
 * and then steering it with SDK messages, edited server or config files, dead ports or clicks.
 * xunit makes a new instance for each test and calls Dispose after it, so the boot field holds one
 * boot at a time and is torn down before the next test. Checks read the game's statics, the shared
 * log, the loopback server's request counts and reports, and the UI tree. Waiting goes through
 * boot.Run or boot.WaitDialog, which pump frames until a condition holds or a frame limit passes.
 */
using System;
using System.IO;
using ElviLix;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Boot
{
    // The branches of the boot that the Player's default start does not take, each from its own
    // server answers or settings.
    public class BootBranchTests : IDisposable
    {
        /// <summary>
        /// Set first in every test; it stays null only when the BootScene constructor throws, which
        /// is why Dispose checks it.
        /// </summary>
        BootScene boot;

        public void Dispose()
        {
            // Stops the server, resets Host and the game's statics and deletes the temporary
            // folder, so the next test starts as a new process would.
            if (boot != null) boot.Dispose();
        }

        // What the native SDK sends while it checks and downloads the data pack (SDK.proxyToGame).
        static string Obb(string percent, string msg)
        {
            // percent and msg go into the JSON as they are, so they must hold no quote or
            // backslash. A negative percent carries a status instead of progress. The fixed speed
            // of 120 is what turns into the "120k/s" of the info text.
            return "{\"eventName\":\"" + ProxyEvent.SDK_CHECK_OBB + "\",\"eventData\":{\"code\":\"" + ProxyEvent.CODE_SUCCESS
                + "\",\"obj\":{\"totalSize\":\"2048\",\"currentSize\":\"900\",\"speed\":\"120\",\"percent\":\"" + percent
                + "\",\"status\":\"0\",\"code\":\"0\"},\"msg\":\"" + msg + "\"}}";
        }

        /// <summary>
        /// Find returns null for a missing child, so a wrong name throws here instead of reading as
        /// hidden.
        /// </summary>
        static bool Shown(Transform pop, string child) { return pop.Find(child).gameObject.activeSelf; }

        [Fact]
        public void DataPackProgressFillsThePopupShowsTheButtonsOfEachStatusAndStartsTheBootAt100()
        {
            // Runs before GameLoading.Awake reads the settings; ResetGame leaves checkOBB at 3,
            // and 2 makes the boot wait on the SDK's data pack reports before loading anything.
            boot = new BootScene(settings: () => SandyVer.checkOBB = 2);
            Transform pop = GameObject.Find("UI Root").transform.Find("obbdownloadPopWin");
            Assert.False(pop.gameObject.activeSelf); // wired and hidden until the SDK reports

            SDK.instance.proxyToGame(Obb("45", "checking"));
            Assert.True(pop.gameObject.activeSelf);
            // Percent "45" fills the bar to 0.45, compared to 3 decimal places, and is shown as
            // "45%".
            Assert.Equal(0.45f, pop.Find("progressBar").GetComponent<SandyProgressBar>().value, 3);
            Assert.Equal("45%", pop.Find("txtprogress").GetComponent<Text>().text);
            Assert.Equal("downloading ... 120k/s", pop.Find("txtinfo").GetComponent<Text>().text);
            Assert.False(Shown(pop, "btnMin") || Shown(pop, "btnMin2") || Shown(pop, "btnCancel"));
            // No base bundles are loaded while the data pack is still being checked.
            Assert.Null(GameLoading.resshared);

            // At "100" the popup closes and StartScene runs, which is when resshared is set.
            SDK.instance.proxyToGame(Obb("100", "done"));
            Assert.False(pop.gameObject.activeSelf);
            Assert.NotNull(GameLoading.resshared); // StartScene: the base bundles load

            SDK.instance.proxyToGame(Obb("-16", "download paused"));
            Assert.Equal("download paused", pop.Find("txtinfo").GetComponent<Text>().text);
            Assert.True(Shown(pop, "btnMin2") && Shown(pop, "btnCancel"));
            Assert.False(Shown(pop, "btnMin"));
            // The popup's buttons overlap at its middle without layout, so the button is moved
            // away before the click; btnMin2 sends doCheckObb back to the SDK.
            BootScene.ClickApart(pop.Find("btnMin2"));
            Assert.True(BootScene.Logged("\"eventName\":\"doCheckObb\""));

            SDK.instance.proxyToGame(Obb("-100", "data pack is not available"));
            Assert.True(Shown(pop, "btnMin"));
            Assert.False(Shown(pop, "btnMin2") || Shown(pop, "btnCancel"));
            BootScene.ClickApart(pop.Find("btnMin"));
            // btnMin on an unavailable data pack asks the host to quit.
            Assert.True(Host.QuitRequested);

            // the reports of the first progress and of the end reach the report server
            Assert.True(boot.Run(() => boot.Server.Reports.Exists(r => r.Fields.ContainsKey("state") && r.Fields["state"] == "3"), 300));
            Assert.Contains(boot.Server.Reports, r => r.Fields["state"] == "1");
        }

        [Fact]
        public void DataPackProgressThatComesAgainLeavesTheWaitingPictureToItsTimer()
        {
            boot = new BootScene(settings: () => SandyVer.checkOBB = 2);
            RawImage bg = GameLoading.instance.transform.Find("bg").GetComponent<RawImage>();

            SDK.instance.proxyToGame(Obb("10", "checking"));
            SDK.instance.proxyToGame(Obb("20", "checking"));
            SDK.instance.proxyToGame(Obb("30", "checking"));
            // Three reports in a row do not advance the waiting picture: it changes on its own
            // timer, so the first cached picture stays.
            Assert.Same(GameLoading.pic_caches["1"], bg.texture); // the first picture, until pic_time has passed
        }

        [Fact]
        public void MirrorsThatFailOpenTheRetryDialogAndARetryTakesTheMirrorThatAnswers()
        {
            // The port is bound and released at once, so a connection to it is refused: a mirror
            // that is down.
            int dead = BootScene.DeadPort();
            boot = new BootScene();
            string appConfig = Path.Combine(Host.ResourcesPath, "config", "AppConfig.xml");
            // The dead mirror comes first in CLIENTCONF and the live one second; with
            // clientConf.json failing with 503 on the live one as well, no mirror gives an answer
            // and the 15 s timeout opens the s1 dialog.
            File.WriteAllText(appConfig, File.ReadAllText(appConfig).Replace("CLIENTCONF=\"" + boot.Server.HostPort + "\"",
                "CLIENTCONF=\"127.0.0.1:" + dead + "," + boot.Server.HostPort + "\""));
            boot.Server.Files.Fail("version/GAME/client/pc_standin/1/clientConf.json", 503);

            SandyPopupwin dialog = boot.WaitDialog(); // after 15 s without an answer
            Assert.Equal(SandyLang.s1, BootScene.DialogText(dialog));
            Assert.True(BootScene.Logged("loadHttpVersion, https://127.0.0.1:" + dead + "/")); // raced over both
            // Only the live mirror saw the request, and app_version stays empty because no answer
            // was used.
            Assert.Equal(1, boot.Requests("clientConf.json"));
            Assert.True(string.IsNullOrEmpty(SandyCore.httpVersion.app_version));

            // Status 0 lets the file be served again, so the retry after OK gets it and settles on
            // the live mirror's https URL.
            boot.Server.Files.Fail("version/GAME/client/pc_standin/1/clientConf.json", 0);
            BootScene.Click(dialog.transform.Find("btnOK"));
            Assert.True(boot.Run(() => BootScene.Logged("Loading1.init"), 300));
            Assert.Equal(2, boot.Requests("clientConf.json"));
            Assert.Equal(boot.Server.HttpsUrl, SandyServices.clientConfURL);
            Assert.Equal("1.0.0", SandyCore.httpVersion.app_version);
        }

        [Fact]
        public void AnEmptyAnswerDoesNotStopTheTimeoutSoTheRetryDialogOpens()
        {
            // The file is served but empty: the answer arrives yet is unusable, and the timeout
            // still runs to the dialog.
            boot = new BootScene(www => File.WriteAllText(Path.Combine(www, "version/GAME/client/pc_standin/1/clientConf.json"), ""));
            SandyPopupwin dialog = boot.WaitDialog(); // after 15 s without a usable answer
            Assert.NotNull(dialog);
            Assert.Equal(SandyLang.s1, BootScene.DialogText(dialog));
        }

        [Fact]
        public void ANewerAppVersionWithUpdateType1AsksThenOpensTheDownloadPageAndQuits()
        {
            boot = new BootScene(www =>
            {
                BootScene.ClientConf(www, "app_version", "1.1.0");
                BootScene.ClientConf(www, "update_type", "1");
            });
            SandyPopupwin dialog = boot.WaitDialog();
            // The dialog text is s11 followed by a comma and the server's app version.
            Assert.Equal(SandyLang.s11 + ",1.1.0", BootScene.DialogText(dialog));

            BootScene.Click(dialog.transform.Find("btnOK"));
            Assert.Equal(new[] { boot.Server.HttpsUrl + "/download/app" }, Host.OpenedUrls);
            Assert.True(Host.QuitRequested);
            // Quitting comes before any patch work, so Patches.xml is never asked for.
            Assert.Equal(0, boot.Requests("Patches.xml"));
        }

        [Fact]
        public void AVersionNewerInItsFirstPartAsksToUpdateThoughItsLaterPartsAreSmaller()
        {
            boot = new BootScene(www =>
            {
                BootScene.ClientConf(www, "app_version", "2.0.0");
                BootScene.ClientConf(www, "update_type", "1");
            });
            string appConfig = Path.Combine(Host.ResourcesPath, "config", "AppConfig.xml");
            // The installed 1.10.0 is compared with 2.0.0 part by part as numbers: 2 beats 1 in
            // the first part, so the update is asked for though 0 is less than 10 in the second.
            File.WriteAllText(appConfig, File.ReadAllText(appConfig).Replace("APPVERSION=\"1.0.0\"", "APPVERSION=\"1.10.0\""));
            SandyPopupwin dialog = boot.WaitDialog();
            Assert.Equal(SandyLang.s11 + ",2.0.0", BootScene.DialogText(dialog));
        }

        [Fact]
        public void APackagedConfigWithoutRes_vBootsAndTheVersionFileRecordsThePatchVersion()
        {
            boot = new BootScene();
            string appConfig = Path.Combine(Host.ResourcesPath, "config", "AppConfig.xml");
            // The packaged config loses its res_v attribute; the boot still reaches Main and the
            // written version file then holds res_v="2".
            File.WriteAllText(appConfig, File.ReadAllText(appConfig).Replace(" res_v=\"0\"", ""));
            Assert.True(boot.Run(() => BootScene.Logged("loadMainLua, Main"), 1500));
            Assert.Contains("res_v=\"2\"", File.ReadAllText(VersionControl.getXMLPath()));
        }

        [Fact]
        public void TheExpansionPackageIsDownloadedCrcCheckedAndParsedThenTheKeptOneIsTakenByItsCrc()
        {
            boot = new BootScene();
            Assert.True(boot.Run(() => BootScene.Logged("loadMainLua, Main"), 1500));
            int patches = boot.Requests("Patches.xml");

            // what Loading1.init hands over to on a phone build (isInter, checkOBB 3 on Android)
            Loading.Instance().ld4.init();
            // With no exp.pkg in the fresh cache, ld4 first asks the player about the download,
            // with text beginning with s5.
            SandyPopupwin dialog = boot.WaitDialog(60); // no exp.pkg in the cache: its size is asked
            Assert.StartsWith(SandyLang.s5, BootScene.DialogText(dialog));
            BootScene.Click(dialog.transform.Find("btnOK"));
            Assert.True(boot.Run(() => boot.Requests("Patches.xml") > patches, 300)); // parsed, then on to the patches
            string exp = Path.Combine(boot.Persistent, "exp", "1.0.0", "exp.pkg");
            // The saved package's CRC matches both the CRC recorded in packclientVersion and the
            // server's own file.
            Assert.Equal(SandyCore.packclientVersion.pkgCrc, LoopbackServer.Crc32.Text(File.ReadAllBytes(exp)));
            Assert.Equal(boot.Server.Files.Crc("patch/1.0.0/exp.pkg"), SandyCore.packclientVersion.pkgCrc);
            Assert.Contains(UpdateVerControl.lst_path.Keys, k => k.Contains("expinfo"));
            int downloads = boot.Requests("exp.pkg");

            // A second init finds the kept package by its CRC: no new download of exp.pkg and no
            // dialog, yet the boot goes on to Patches.xml.
            Loading.Instance().ld4.init(); // the next start finds the package with the right CRC
            Assert.True(boot.Run(() => boot.Requests("Patches.xml") > patches + 1, 300));
            Assert.Equal(downloads, boot.Requests("exp.pkg"));
            Assert.Null(BootScene.Dialog());
        }

        [Fact]
        public void OnACarrierNetworkAFirstStartAsksBeforeALargeDownloadAndItsOkDownloads()
        {
            // Random bytes do not compress, so the package stays over the 10 MB the
            // carrier-network check asks about; seed 1 keeps them the same in every run.
            byte[] big = new byte[11 * 1024 * 1024]; // random, so the package stays over the 10 MB the code asks about
            new System.Random(1).NextBytes(big);
            boot = new BootScene(www => File.WriteAllBytes(Path.Combine(www, "patch", "1.0.0", "0_2.pkg", "res", "big.bin"), big));
            Host.SetInternetReachability(NetworkReachability.ReachableViaCarrierDataNetwork); // the Player's --carrier-network

            SandyPopupwin dialog = boot.WaitDialog();
            Assert.StartsWith(SandyLang.s5, BootScene.DialogText(dialog));
            Assert.EndsWith(SandyLang.s6, BootScene.DialogText(dialog));
            // The dialog asks first: no GET of the package is made before OK.
            Assert.Equal(0, boot.Requests("GET /patch/1.0.0/0_2.pkg"));

            BootScene.Click(dialog.transform.Find("btnOK"));
            Assert.True(boot.Run(() => BootScene.Logged("Loading1.onUnzipAllComplete"), 1200));
            string pkg = Path.Combine(boot.Persistent, "update", "1.0.0", "0_2.pkg");
            Assert.Equal(boot.Server.Files.Crc("patch/1.0.0/0_2.pkg"), LoopbackServer.Crc32.Text(File.ReadAllBytes(pkg)));
        }

        [Fact]
        public void WithFeature84ThePatchComesThroughTheCurlDownloader()
        {
            // Feature 84 in func_open switches the patch download to the curl downloader.
            boot = new BootScene(www => BootScene.ClientConf(www, "func_open", "84")); // over https
            Assert.True(boot.Run(() => BootScene.Logged("Loading1.onUnzipAllComplete"), 1200));
            Assert.True(SandyLoadPKGManager.userCURL);
            Assert.True(BootScene.Logged("Download task finished"));
            Assert.False(SandyLoaderPKGCURL.downloader.isDownloading()); // the finished download is over
            // Zero HEAD requests shows the UnityWebRequest downloader took no part.
            Assert.Equal(0, boot.Requests("HEAD /patch")); // the UnityWebRequest downloader asks HEAD first; curl does not
            string pkg = Path.Combine(boot.Persistent, "update", "1.0.0", "0_2.pkg");
            Assert.Equal(boot.Server.Files.Crc("patch/1.0.0/0_2.pkg"), LoopbackServer.Crc32.Text(File.ReadAllBytes(pkg)));
        }

        [Fact]
        public void APlayerWhoseLineFailsPicksAnotherOnTheLoadingScreenAndTheDownloadGoesOnThere()
        {
            int dead = BootScene.DeadPort();
            boot = new BootScene(www => BootScene.ClientConf(www, "cdn_list",
                "Line 1$127.0.0.1:" + dead + ",Line 2$127.0.0.1:" + dead + ",Line 3${HOST}"));
            Assert.Equal(SandyLang.s8, BootScene.DialogText(boot.WaitDialog())); // line 1 fails: retry dialog
            UILoading ui = SandyUIRoot.root.getUILoading();
            Assert.True(ui.m_btnXianLu.gameObject.activeSelf);

            BootScene.Click(ui.m_btnXianLu.transform);
            Transform panel = ui.transform.Find("panelXianLu");
            Assert.True(panel.gameObject.activeSelf);
            Assert.Equal("Line 3", panel.Find("cg/cb3/Label").GetComponent<Text>().text);
            BootScene.Click(panel.Find("cg/cb3"));

            Assert.Equal(boot.Server.HostPort, SandyCore.httpVersion.setCDN_url);
            Assert.True(boot.Run(() => BootScene.Logged("Loading1.onUnzipAllComplete"), 600));
            Assert.Equal(2, boot.Requests("/patch/1.0.0/0_2.pkg")); // HEAD and GET, both from line 3
            // Once the download is done, the line button is hidden again.
            Assert.False(ui.m_btnXianLu.gameObject.activeSelf);
        }
    }
}
