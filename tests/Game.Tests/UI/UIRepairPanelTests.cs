using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.UI
{
    // U10: the repair panel (GameuiPanel) through its buttons: the repair dialog and its net
    // check, the confirm window, the log upload and the quit after its countdown.
    public class UIRepairPanelTests
    {
        const string View =
            "gameuiPanel RectTransform GameuiPanel\n" +
            "bg RectTransform RawImage Canvas\n" +
            "btnXF RectTransform Image Button SandyButton\n" +
            "confirmWin2 RectTransform SandyPanel\n" +
            "confirmWin2/txtTitle RectTransform Text SandyText\n" +
            "confirmWin2/txtInfo RectTransform Text SandyText\n" +
            "confirmWin2/c RectTransform Image Button SandyButton\n" +
            "confirmWin2/xf RectTransform Image Button SandyButton\n" +
            "confirmWin2/btnClose RectTransform Image Button SandyButton\n" +
            "confirmWin2/btnClose/Label RectTransform Text\n" +
            "confirmWin2/btnClose2 RectTransform Image Button SandyButton\n" +
            "confirmWin2/btnClose2/Label RectTransform Text\n" +
            "confirmWin RectTransform SandyPanel\n" +
            "confirmWin/txtTitle RectTransform Text SandyText\n" +
            "confirmWin/txtInfo RectTransform Text SandyText\n" +
            "confirmWin/bg RectTransform RawImage SandyImage\n" +
            "confirmWin/bg2 RectTransform RawImage SandyImage\n" +
            "confirmWin/btnXiuFu RectTransform Image Button SandyButton\n" +
            "confirmWin/btnClose RectTransform Image Button SandyButton\n" +
            "confirmWin/btnClose2 RectTransform Image Button SandyButton\n" +
            "confirmWin/btnOK RectTransform Image Button SandyButton\n" +
            "uploadWin RectTransform SandyPanel\n" +
            "uploadWin/txtTitle RectTransform Text SandyText\n" +
            "uploadWin/txtInfo RectTransform Text SandyText\n" +
            "uploadWin/btnXiuFu RectTransform Image Button SandyButton\n" +
            "uploadWin/btnClose2 RectTransform Image Button SandyButton\n";

        [Fact]
        public void RepairDialogNetCheckLogUploadAndQuit()
        {
            UIScene.Start();
            UIScene.Main();
            UIScene.Atlas("atlas2/uiloadinglogin/mainloginatlas", "denglu-001", "denglu-003");
            ElviLix.SDKProxyManager.Initialize(); // as GameLoading does
            GameLoading.sdk = new GameObject("sdk").AddComponent<SDK>();
            RectTransform canvas = UIScene.Canvas();
            Transform panel = UIScene.View("test/gameuiPanel", View, canvas).transform;
            int i = 0;
            foreach (SandyButton b in panel.GetComponentsInChildren<SandyButton>(true))
            {
                UIScene.PutAt(b.transform, 20 + (i % 4) * 150, 100 + (i / 4) * 80); // apart, clear of the centre
                i++;
            }
            string uploadUrl = SandyVer.updatelog_url;
            using (LoopbackHttp server = new LoopbackHttp(System.Text.Encoding.UTF8.GetBytes("ok")))
            {
                SandyVer.updatelog_url = server.Root + "/log/upload";
                try
                {
                    Host.Run(2);
                    GameObject win2 = panel.Find("confirmWin2").gameObject, win = panel.Find("confirmWin").gameObject, log = panel.Find("uploadWin").gameObject;
                    Assert.False(win2.activeSelf || win.activeSelf || log.activeSelf);

                    UIScene.ClickOn(panel.Find("btnXF")); // the repair dialog
                    Host.Frame();
                    Assert.True(win2.activeSelf && panel.Find("bg").gameObject.activeSelf);
                    Assert.Equal("denglu-001", panel.Find("confirmWin2/xf").GetComponent<Image>().sprite.name);
                    Assert.Equal(SandyLang.s33, panel.Find("confirmWin2/txtInfo").GetComponent<Text>().text);

                    UIScene.ClickOn(panel.Find("confirmWin2/xf")); // its net check state
                    Assert.Equal("denglu-003", panel.Find("confirmWin2/xf").GetComponent<Image>().sprite.name);
                    Assert.True(panel.Find("confirmWin2/btnClose2").gameObject.activeSelf);
                    UIScene.ClickOn(panel.Find("confirmWin2/btnClose2"));
                    Assert.Contains(Host.Log, l => l.Contains("checkDomain"));

                    UIScene.ClickOn(panel.Find("confirmWin2/c"));
                    Assert.False(win2.activeSelf);
                    UIScene.ClickOn(panel.Find("btnXF"));
                    UIScene.ClickOn(panel.Find("confirmWin2/btnClose")); // on to the confirm window
                    Assert.False(win2.activeSelf);
                    Assert.True(win.activeSelf);
                    Assert.True(panel.Find("confirmWin/btnOK").gameObject.activeSelf);
                    Assert.False(panel.Find("confirmWin/btnXiuFu").gameObject.activeSelf);

                    UIScene.ClickOn(panel.Find("confirmWin/btnOK")); // upload the logs, then quit
                    Assert.True(log.activeSelf);
                    // The post leaves on its own thread: wait for it in real time on frames that take no
                    // game time, as the countdown to the quit runs on game time (5 s from the click).
                    Assert.True(GameState.Until(() => server.Count > 0, 300, 0f));
                    Assert.StartsWith("POST /log/upload", server.Requests[0]);
                    Assert.False(Host.QuitRequested);
                    Host.Run(160);
                    Assert.True(Host.QuitRequested);
                }
                finally
                {
                    SandyVer.updatelog_url = uploadUrl;
                }
            }
        }
    }
}
