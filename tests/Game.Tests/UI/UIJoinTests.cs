/*
 * Checks the joins the UI rests on. SandyUIRoot registers itself as the core's root and builds the
 * popup, top and confirm containers in drawing order. Pointer listeners are hooked only when a
 * frame pumps SandyCompRenderQueue. The Dortavia tab bar and menu make item components that call
 * stub hooks in a Lua table, SandyCStoLua, set up by the Lua helper, and the tests then read what
 * those hooks recorded.
 */
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.UI
{
    // The joins the UI rests on: the UI root as the core's root, pointer listeners hooked through
    // the render queue that GameMain pumps, the Dortavia item renders and their Lua calls.
    public class UIJoinTests
    {
        [Fact]
        public void UiRootStartIsTheCoreRootAndBuildsTheContainersFromTheShippedViews()
        {
            UIScene.Start();
            // The canvas is named "UI Root" because the lookups below use paths under that name.
            RectTransform root = UIScene.Canvas("UI Root");
            root.gameObject.AddComponent<CanvasScaler>();
            SandyUIRoot ui = root.gameObject.AddComponent<SandyUIRoot>();

            // The root starts on this frame. Before it, none of the checks below would hold.
            Host.Frame();

            Assert.Same(ui, SandyCore.uiRoot);
            Assert.NotNull(root.Find("popwinContainer/Texture").GetComponent<SandyPanel>());
            Assert.False(root.Find("popwinContainer/Texture").gameObject.activeSelf); // no modal popup yet
            Assert.NotNull(root.Find("topContainer/Texture"));
            Assert.NotNull(root.Find("confirmPopContainer/Texture"));
            Assert.NotNull(ui.sceneContainer.GetComponent<SandyPanel>());
            Assert.NotNull(SandyCore.popAnim);
            Assert.True(GameMain.s_UIRootStart);
            // popups are drawn over the scene, confirm dialogs over the popups
            int pop = GameObject.Find("UI Root/popwinContainer").transform.GetSiblingIndex();
            int top = GameObject.Find("UI Root/topContainer").transform.GetSiblingIndex();
            int confirm = GameObject.Find("UI Root/confirmPopContainer").transform.GetSiblingIndex();
            // A higher sibling index draws later, so confirm dialogs sit over the top container,
            // which sits over popups.
            Assert.True(pop < top && top < confirm);
        }

        [Fact]
        public void PointerListenersAreHookedByTheQueueThatGameMainPumps()
        {
            UIScene.Start();
            UIScene.Main();
            RectTransform canvas = UIScene.Canvas();
            SandyComponent comp = UIScene.Rect("comp", canvas, 100, 100, 80, 40, typeof(Image)).gameObject.AddComponent<SandyComponent>();
            Host.Frame();
            // The listener is added after the frame, so it sits in the queue until the next frame.
            List<SandyEvent> clicks = UIScene.Hear(comp, SandyEventEnum.onClickEvent);

            UIScene.Click(120, 110);
            Assert.Empty(clicks); // queued, not hooked yet

            Host.Frame();
            UIScene.Click(120, 110);
            Assert.Single(clicks);
            Assert.Same(comp, clicks[0].target);
            // The frame drained the queue.
            Assert.Empty(SandyCompRenderQueue.c_queues);
        }

        /// <summary>
        /// Defines SandyCStoLua before loadLuas runs. Its hooks record what they get:
        /// tabButtonClick counts taps, buttonClick appends "id;", and callBindLuaFun appends "fun
        /// id:pid;" using its fun, id and pid.
        /// </summary>
        static LuaState Lua()
        {
            LuaScriptMgr.Instance.Init();
            LuaState L = LuaScriptMgr.Instance.getLuaStateNew();
            L.DoString("SandyCStoLua = { taps = 0, ids = '' }\n" +
                       "function SandyCStoLua.tabButtonClick() SandyCStoLua.taps = SandyCStoLua.taps + 1 end\n" +
                       "function SandyCStoLua.buttonClick(id) SandyCStoLua.ids = SandyCStoLua.ids .. id .. ';' end\n" +
                       "function SandyCStoLua.callBindLuaFun(item, fun, id, pid) SandyCStoLua.ids = SandyCStoLua.ids .. fun .. id .. ':' .. pid .. ';' end");
            LuaScriptMgr.Instance.loadLuas();
            return L;
        }

        [Fact]
        public void TabBarMakesDortaviaTabsWhosePressesCallTheSandyLuaHooks()
        {
            UIScene.Start();
            UIScene.Main();
            LuaState L = Lua();
            RectTransform canvas = UIScene.Canvas();
            RectTransform bar = UIScene.Rect("bar", canvas, 0, 0, 400, 60, typeof(GridLayoutGroup));
            for (int i = 0; i < 2; i++)
            {
                RectTransform tab = UIScene.Rect("tab" + i, bar, i * 200, 0, 200, 60, typeof(Image), typeof(Button));
                UIScene.Rect("Label", tab, 0, 0, 200, 60, typeof(Text));
            }
            DortaviaHTabbar tabbar = bar.gameObject.AddComponent<DortaviaHTabbar>();

            // Makes a DortaviaTabbarBtn on each of the two tab children, with dataIDs 0 and 1 in
            // child order.
            tabbar.setDataProviderLua(2);
            DortaviaTabbarBtn t0 = bar.Find("tab0").GetComponent<DortaviaTabbarBtn>();
            DortaviaTabbarBtn t1 = bar.Find("tab1").GetComponent<DortaviaTabbarBtn>();
            Assert.NotNull(t0);
            Assert.Equal(new[] { 0, 1 }, new[] { t0.dataID, t1.dataID });
            t0.forceInit();
            // Both tabs are initialised at once, before any click.
            t1.forceInit();
            // Only tab1 gets a sound id.
            t1.bindSoundId = "s7";
            Host.Frame();

            UIScene.Click(100, 30);
            // Waits past the pause that follows a click, so the second click is not held back.
            Host.Run(10);
            UIScene.Click(300, 30);

            // Across both clicks, tabButtonClick ran exactly once.
            Assert.Equal(1.0, System.Convert.ToDouble(L["SandyCStoLua.taps"]));
            Assert.StartsWith("s7;", (string)L["SandyCStoLua.ids"]); // the tab's own hook and the component's both sound it
        }

        [Fact]
        public void TabsWithoutATransitionShowTheSelectedTabInTheSelectColour()
        {
            UIScene.Start();
            UIScene.Main();
            RectTransform canvas = UIScene.Canvas();
            RectTransform bar = UIScene.Rect("bar", canvas, 0, 0, 400, 60, typeof(GridLayoutGroup));
            for (int i = 0; i < 2; i++)
            {
                RectTransform tab = UIScene.Rect("tab" + i, bar, i * 200, 0, 200, 60, typeof(Image), typeof(Button));
                // With no transition, the selected state shows only through the label colour.
                tab.GetComponent<Button>().transition = Selectable.Transition.None;
                UIScene.Rect("Label", tab, 0, 0, 200, 60, typeof(Text));
            }
            DortaviaHTabbar tabbar = bar.gameObject.AddComponent<DortaviaHTabbar>();
            tabbar.setDataProviderLua(2);
            DortaviaTabbarBtn t1 = bar.Find("tab1").GetComponent<DortaviaTabbarBtn>();
            t1.forceInit();
            // The colours are set after the init and before the click.
            tabbar.selectColor = new Color(1, 0, 0);
            tabbar.normalColor = new Color(1, 1, 1);
            Host.Frame();

            UIScene.Click(300, 30);

            Assert.True(t1.selected);
            Assert.Equal(new Color(1, 0, 0), bar.Find("tab1/Label").GetComponent<Text>().color);
            // The selected tab's Button is turned off.
            Assert.False(t1.GetComponent<Button>().enabled);
        }

        [Fact]
        public void MenuItemsMadeForLuaDataAreFilledThroughTheBindHook()
        {
            UIScene.Start();
            LuaState L = Lua();
            RectTransform canvas = UIScene.Canvas();
            RectTransform menu = UIScene.Rect("menu", canvas, 0, 0, 200, 300, typeof(GridLayoutGroup));
            // The template item has a Label child and sits outside the menu.
            GameObject tpl = UIScene.Rect("item", canvas, 0, 0, 200, 40).gameObject;
            UIScene.Rect("Label", tpl.transform, 0, 0, 200, 40, typeof(Text));
            // The template is inactive, so it is not one of the items counted below.
            tpl.SetActive(false);
            DortaviaMenu m = menu.gameObject.AddComponent<DortaviaMenu>();
            m.createItemRendererGO = tpl;

            // Makes three items from the template, bound to Lua table 9.
            m.setDataProviderLua(3, 9);
            DortaviaMenuItem[] items = menu.GetComponentsInChildren<DortaviaMenuItem>();
            Assert.Equal(3, items.Length);
            // Each item gets a Lua class, so the update below goes through callBindLuaFun.
            foreach (DortaviaMenuItem it in items) it.itemRendererClassLua = "MenuItemLua";
            // Updates the third item's row, index 2.
            m.updateDataID(items[2].activeID, 2, false, true);

            Assert.Equal("setValueByIndex2:9;", L["SandyCStoLua.ids"]); // row 2 of Lua table 9
            // The menu's grid is set to a fixed column count.
            Assert.Equal(GridLayoutGroup.Constraint.FixedColumnCount, menu.GetComponent<GridLayoutGroup>().constraint);
        }
    }
}
