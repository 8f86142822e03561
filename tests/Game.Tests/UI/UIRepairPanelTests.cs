using System;
using Game.Tests.Boot;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.UI
{
    // The repair panel (GameuiPanel) of scene "main" as the Player makes it, through its buttons
    // where its view lays them out: the repair dialog and its net check, the confirm window, the log
    // upload and the quit after its countdown.
    public class UIRepairPanelTests : IDisposable
    {
        BootScene boot;

        public void Dispose()
        {
            if (boot != null) boot.Dispose();
        }

        [Fact]
        public void RepairDialogNetCheckLogUploadAndQuit()
        {
            boot = new BootScene();
            Assert.True(boot.Run(() => BootScene.Logged("loadMainLua, Main"), 1500));
            Transform panel = GameMain.Instance().gameuiPanel.transform;
            GameObject win2 = panel.Find("confirmWin2").gameObject, win = panel.Find("confirmWin").gameObject, log = panel.Find("uploadWin").gameObject;
            Assert.False(win2.activeSelf || win.activeSelf || log.activeSelf || panel.Find("bg").gameObject.activeSelf);

            BootScene.Click(panel.Find("btnXF")); // the repair dialog
            Host.Frame();
            Assert.True(win2.activeSelf && panel.Find("bg").gameObject.activeSelf);
            Assert.Equal(SandyLang.s33, panel.Find("confirmWin2/txtInfo").GetComponent<Text>().text);

            BootScene.Click(panel.Find("confirmWin2/xf")); // its net check state
            Assert.True(panel.Find("confirmWin2/btnClose2").gameObject.activeSelf);
            BootScene.Click(panel.Find("confirmWin2/btnClose2"));
            Assert.True(BootScene.Logged("\"eventName\":\"checkDomain\""));

            BootScene.Click(panel.Find("confirmWin2/c"));
            Assert.False(win2.activeSelf || panel.Find("bg").gameObject.activeSelf);
            BootScene.Click(panel.Find("btnXF"));
            BootScene.Click(panel.Find("confirmWin2/btnClose")); // on to the confirm window
            Assert.False(win2.activeSelf);
            Assert.True(win.activeSelf);

            BootScene.Click(panel.Find("confirmWin/btnOK")); // upload the logs, then quit
            Assert.True(log.activeSelf);
            // The post leaves on its own thread: wait for it in real time on frames that take no
            // game time, as the countdown to the quit runs on game time (5 s from the click).
            Assert.True(GameState.Until(() => boot.Server.Reports.Exists(r => r.Path == "/log/upload"), 300, 0f));
            Assert.False(Host.QuitRequested);
            Assert.True(boot.Run(() => Host.QuitRequested, 300));
        }
    }
}
