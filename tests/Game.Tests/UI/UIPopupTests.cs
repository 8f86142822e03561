/*
 * Checks SandyPopupwinManager opening, stacking and closing popup windows and confirm dialogs
 * inside a UI root built by Main. Pop registers a small popup prefab and describes it with
 * SandyPopupwinData, and Open asks the manager for it, runs frames and fetches the instance by
 * popSignTot. The tests check sorting order, sibling order, the parent containers, the dim panel
 * placed one order below the top popup, which popup takes a click, the ok and no callbacks of
 * confirm dialogs, and the refusal of duplicates and of prefabs lacking SandyPopupwin.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.UI
{
    // Popups opened through SandyPopupwinManager from their views, sorted above each other
    // with the dim layer under the top modal one, closed; confirm dialogs answering ok and no.
    public class UIPopupTests
    {
        // Scene "main" as far as popups need it: GameMain, the UI root and the core.
        static RectTransform Main()
        {
            UIScene.Start();
            UIScene.Main();
            RectTransform root = UIScene.Canvas("UI Root");
            root.gameObject.AddComponent<CanvasScaler>();
            root.gameObject.AddComponent<SandyUIRoot>();
            UIScene.Core();
            return root;
        }

        static SandyPopupwinData Pop(string name)
        {
            // The prefab is given as lines of a path followed by its components: a root with
            // Canvas and SandyPopupwin, a button, and the button's Label.
            UIScene.Prefab("popwin/test/" + name, name + " RectTransform Canvas SandyPopupwin\nbtn RectTransform Image Button SandyButton\nbtn/Label RectTransform Text");
            SandyPopupwinData d = new SandyPopupwinData();
            d.popCls = name;
            d.popSign = "popwin/test/" + name;
            return d;
        }

        static SandyPopupwin Open(SandyPopupwinData d)
        {
            SandyPopupwinManager.Instance().openPopupwin(d);
            Host.Run(3);
            // Opening takes effect over frames, so the instance is only looked up after three of
            // them.
            return SandyPopupwinManager.Instance().getPopupwin(d.popSignTot);
        }

        [Fact]
        public void PopupsOpenSortedAboveEachOtherOverTheDimLayerAndClose()
        {
            RectTransform root = Main();
            List<SandyEvent> shown = UIScene.Hear(SandyEventEnum.popupwinShowEvent);
            List<SandyEvent> hidden = UIScene.Hear(SandyEventEnum.popupwinHideEvent);
            // The dim layer is the SandyPanel on popwinContainer/Texture under the root.
            SandyPanel dim = root.Find("popwinContainer/Texture").GetComponent<SandyPanel>();

            SandyPopupwin a = Open(Pop("popA"));
            SandyPopupwin b = Open(Pop("popB"));
            List<SandyEvent> clicksA = UIScene.Hear(a.transform.Find("btn").GetComponent<SandyButton>(), SandyEventEnum.onClickEvent);
            List<SandyEvent> clicksB = UIScene.Hear(b.transform.Find("btn").GetComponent<SandyButton>(), SandyEventEnum.onClickEvent);
            Host.Frame();

            Assert.Equal(2, shown.Count);
            Assert.Same(root.Find("popwinContainer"), a.transform.parent);
            // The later popup gets both a higher sorting order and a later sibling index, placing
            // it above the earlier one.
            Assert.True(b.sortingOrder > a.sortingOrder);
            Assert.True(b.transform.GetSiblingIndex() > a.transform.GetSiblingIndex());
            Assert.True(dim.isShow());
            // The dim panel sits one order below the top popup, so it covers every popup under it.
            Assert.Equal(b.sortingOrder - 1, dim.sortingOrder);
            // Both buttons occupy the same point, so the click checks that only the popup on top
            // takes it.
            UIScene.ClickOn(b.transform.Find("btn")); // both buttons sit there: the top popup's takes it
            Assert.Empty(clicksA);
            Assert.Single(clicksB);

            SandyPopupwinManager.Instance().closePopupwin(b.popData.popSignTot);
            Host.Run(10);
            // Unity's overloaded == treats a destroyed object as null, so this shows the closed
            // popup was destroyed.
            Assert.True(b == null);
            // Once b is gone the dim panel drops to one order below a.
            Assert.Equal(a.sortingOrder - 1, dim.sortingOrder);
            UIScene.ClickOn(a.transform.Find("btn"));
            Assert.Single(clicksA);

            a.hide(); // a popup's own hide closes it through the manager
            Host.Frame();
            Assert.False(dim.isShow());
            Assert.Equal(2, hidden.Count);
            // Both closes raised a hide event, and the dim panel is hidden once no popup is left.
            Assert.Equal(0, SandyPopupwinManager.Instance().getPopTotal());
        }

        [Fact]
        public void ConfirmDialogsShowAboveThePopupsAndAnswerOkAndNo()
        {
            RectTransform root = Main();
            Open(Pop("popA"));
            List<string> answers = new List<string>();
            SandyConfirmWinData c1 = new SandyConfirmWinData();
            c1.info = "Download the update?";
            c1.okBtn_label = "Yes";
            c1.okBtnClickCall = o => { answers.Add("ok " + o); return true; };
            c1.okBtnArgs = 7;
            c1.noBtnClickCall = o => { answers.Add("no"); return true; };
            // A confirm dialog is opened through the same openPopupwin call as an ordinary popup.
            SandyPopupwinManager.Instance().openPopupwin(c1);
            Host.Run(3);

            SandyPopupwin dlg = SandyPopupwinManager.Instance().getMaxConfirmPopId();
            Assert.NotNull(dlg);
            Assert.Same(root.Find("confirmPopContainer"), dlg.transform.parent);
            // The dialog goes under confirmPopContainer and sorts above the highest open popup.
            Assert.True(dlg.sortingOrder > SandyPopupwinManager.Instance().getMaxOrderOpenPopwin());
            Assert.Equal("Download the update?", dlg.transform.Find("txtInfo").GetComponent<Text>().text);
            Assert.Equal("Yes", dlg.transform.Find("btnOK/Label").GetComponent<Text>().text);
            // The dialog's buttons are moved apart so each click point lands on only one of them.
            UIScene.PutAt(dlg.transform.Find("btnOK"), 100, 400);
            UIScene.PutAt(dlg.transform.Find("btnNo"), 400, 400);
            UIScene.Click(140, 420);
            Host.Run(10);
            // The ok callback receives okBtnArgs, so 7 is added to the answer; the dialog then
            // closes.
            Assert.Equal(new[] { "ok 7" }, answers);
            Assert.Null(SandyPopupwinManager.Instance().getMaxConfirmPopId());

            SandyConfirmWinData c2 = new SandyConfirmWinData();
            c2.info = "Quit?";
            c2.okBtnClickCall = o => { answers.Add("ok2"); return true; };
            c2.noBtnClickCall = o => { answers.Add("no"); return true; };
            SandyPopupwinManager.Instance().openPopupwin(c2);
            Host.Run(3);
            dlg = SandyPopupwinManager.Instance().getMaxConfirmPopId();
            UIScene.PutAt(dlg.transform.Find("btnOK"), 100, 400);
            UIScene.PutAt(dlg.transform.Find("btnNo"), 400, 400);
            // The click at x 440 lands on btnNo at x 400, so only the no callback runs.
            UIScene.Click(440, 420);
            Host.Run(10);

            Assert.Equal(new[] { "ok 7", "no" }, answers);
            Assert.Null(SandyPopupwinManager.Instance().getMaxConfirmPopId());
            Assert.Equal(1, SandyPopupwinManager.Instance().getPopTotal()); // popA stays open
        }

        [Fact]
        public void APopupAlreadyOpenIsNotOpenedTwiceAndOneWithoutItsComponentIsRefused()
        {
            Main();
            SandyPopupwinData d = Pop("popA");
            Open(d);
            // Opening the same data again while it is open leaves the total at 1.
            SandyPopupwinManager.Instance().openPopupwin(d);
            Host.Run(3);
            Assert.Equal(1, SandyPopupwinManager.Instance().getPopTotal());

            // This prefab has no SandyPopupwin, so the manager refuses it and logs a message
            // instead of opening it.
            UIScene.Prefab("popwin/test/bare", "bare RectTransform Image");
            SandyPopupwinData bare = new SandyPopupwinData();
            bare.popCls = "bare";
            bare.popSign = "popwin/test/bare";
            SandyPopupwinManager.Instance().openPopupwin(bare);
            Host.Run(3);
            Assert.Null(SandyPopupwinManager.Instance().getPopupwin(bare.popSignTot));
            Assert.Contains(Host.Log, l => l.Contains("not add SandyPopupwin"));
        }
    }
}
