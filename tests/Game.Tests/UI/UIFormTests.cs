/*
 * Checks each Sandy form control wrapper over its Unity UI component: check groups, combo box,
 * input field, progress bar, search box, toggle button, toggle image, page bar and panel. Every
 * test builds a fresh canvas with Scene, adds the Unity components first and the Sandy wrapper
 * last, then listens to the wrapper's events through UIScene.Hear. Values are changed both from
 * code and through simulated clicks at canvas points that fall inside the intended control. The
 * asserts compare the wrapper's value, the state of the underlying Unity component and how many
 * events each change raised.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.UI
{
    // Each form control's value and change event, driven through the pointer where the
    // control is clicked.
    public class UIFormTests
    {
        static RectTransform Scene()
        {
            UIScene.Start();
            UIScene.Main();
            return UIScene.Canvas();
        }

        /// <summary>
        /// Builds an 80 x 40 button with a Label child, both present before SandyButton is added.
        /// </summary>
        static SandyButton Button(Transform parent, string name, float x, float y)
        {
            RectTransform b = UIScene.Rect(name, parent, x, y, 80, 40, typeof(Image), typeof(Button));
            UIScene.Rect("Label", b, 0, 0, 80, 40, typeof(Text));
            return b.gameObject.AddComponent<SandyButton>();
        }

        [Fact]
        public void CheckBoxesOfAGroupExcludeEachOtherAndTheGroupReportsTheOneChecked()
        {
            RectTransform canvas = Scene();
            RectTransform g = UIScene.Rect("group", canvas, 0, 0, 400, 100, typeof(ToggleGroup));
            SandyCheckBox[] cbs = new SandyCheckBox[2];
            for (int i = 0; i < 2; i++)
            {
                // The two boxes sit at x 0..100 and 200..300, so a click at x 250 hits only the
                // second one.
                RectTransform cb = UIScene.Rect("cb" + i, g, i * 200, 0, 100, 50, typeof(Image), typeof(Toggle));
                cb.GetComponent<Toggle>().group = g.GetComponent<ToggleGroup>();
                UIScene.Rect("Label", cb, 0, 0, 100, 50, typeof(Text));
                cbs[i] = cb.gameObject.AddComponent<SandyCheckBox>();
            }
            SandyCheckGroup group = g.gameObject.AddComponent<SandyCheckGroup>();
            List<SandyEvent> changes = UIScene.Hear(group, SandyEventEnum.onChangeEvent);
            // One frame lets the group and its boxes finish their setup before the click.
            Host.Frame();

            UIScene.Click(250, 25);
            Assert.True(cbs[1].selected);
            Assert.False(cbs[0].selected);
            Assert.Single(changes);
            // Exactly one change is raised for the click, and it names the newly checked box as
            // its target, not the one that was unchecked.
            Assert.Same(cbs[1], changes[0].target);

            // Selecting from code goes through the shared ToggleGroup, so the other box is
            // unchecked and the Unity Toggle follows the new value.
            cbs[0].selected = true;
            Assert.False(cbs[1].selected);
            Assert.True(cbs[0].GetComponent<Toggle>().isOn);
        }

        [Fact]
        public void ComboBoxCountsItsItemsFromOne()
        {
            RectTransform canvas = Scene();
            RectTransform d = UIScene.Rect("combo", canvas, 0, 0, 200, 40, typeof(Image), typeof(Dropdown));
            UIScene.Rect("Label", d, 0, 0, 200, 40, typeof(Text));
            SandyComboBox combo = d.gameObject.AddComponent<SandyComboBox>();
            List<SandyEvent> changes = UIScene.Hear(combo, SandyEventEnum.onChangeEvent);

            combo.setDataProviderLua("red|green|blue");
            // selectedIndex counts from one while Dropdown.value counts from zero, so item 3 is
            // Dropdown value 2.
            combo.selectedIndex = 3;
            Assert.Equal(2, d.GetComponent<Dropdown>().value);
            d.GetComponent<Dropdown>().value = 1; // picked from the list
            // With three items, index 9 is out of range and leaves the selection at 2 without
            // raising an event.
            combo.selectedIndex = 9;              // no such item: ignored

            Assert.Equal(2, combo.selectedIndex);
            // Both changes carry the one-based index: 3 from code, then 2 from Dropdown value 1
            // picked in the list.
            Assert.Equal(new object[] { 3, 2 }, changes.ConvertAll(e => e.data).ToArray());
            // The data string splits on '|' into one Dropdown option per name.
            Assert.Equal(3, d.GetComponent<Dropdown>().options.Count);
        }

        [Fact]
        public void InputCleansTypedTextAndReportsOneChangeAndTheEndOfEditing()
        {
            RectTransform canvas = Scene();
            RectTransform f = UIScene.Rect("input", canvas, 0, 0, 300, 40, typeof(Image), typeof(InputField));
            InputField field = f.GetComponent<InputField>();
            field.textComponent = UIScene.Rect("Text", f, 0, 0, 300, 40, typeof(Text)).GetComponent<Text>();
            field.placeholder = UIScene.Rect("Placeholder", f, 0, 0, 300, 40, typeof(Text)).GetComponent<Text>();
            SandyInput input = f.gameObject.AddComponent<SandyInput>();
            input.defaultText = "name";
            input.maxChar = 8;
            List<SandyEvent> changes = UIScene.Hear(input, SandyEventEnum.onChangeEvent);
            List<SandyEvent> ends = UIScene.Hear(input, SandyEventEnum.t_onEndEvent);

            // The click focuses the field so that the text set next counts as typed and the end of
            // editing can be raised.
            UIScene.Click(150, 20);
            field.text = "ab\u0001c\U0001F600d"; // typed
            field.DeactivateInputField();

            // The control character and the emoji are removed and the four letters kept; the
            // result also fits within maxChar 8.
            Assert.Equal("abcd", input.text);
            Assert.Single(changes);
            Assert.Single(ends);
            // defaultText goes to the Placeholder child's Text, not to the field's value.
            Assert.Equal("name", f.Find("Placeholder").GetComponent<Text>().text);
        }

        [Fact]
        public void ProgressBarTakesItsValueAndTweensToANewOne()
        {
            RectTransform canvas = Scene();
            RectTransform s = UIScene.Rect("bar", canvas, 0, 0, 300, 20, typeof(Slider));
            RectTransform area = UIScene.Rect("Fill Area", s, 0, 0, 300, 20);
            UIScene.Rect("Fill", area, 0, 0, 300, 20, typeof(Image));
            SandyProgressBar bar = s.gameObject.AddComponent<SandyProgressBar>();
            List<SandyEvent> changes = UIScene.Hear(bar, SandyEventEnum.onChangeEvent);
            List<SandyEvent> done = UIScene.Hear(bar, SandyEventEnum.onCompleteEvent);

            bar.value = 0.2f;
            // Setting the value directly raises one change event.
            Assert.Single(changes);
            bar.tweenToVal(0.8f, 0.5f);
            Host.Run(6);
            // After 6 of the frames of a 0.5 s tween the value must be strictly between start and
            // end, showing it moves gradually.
            Assert.InRange(bar.value, 0.21f, 0.79f);
            Host.Run(20);

            Assert.Equal(0.8f, bar.value, 3);
            Assert.Single(done);
            // The last change event carries the end value 0.8, and the complete event is raised
            // once.
            Assert.Equal(0.8f, (float)changes[changes.Count - 1].data, 3);
        }

        [Fact]
        public void SearchSendsTheTypedTextWhenItsButtonIsClicked()
        {
            RectTransform canvas = Scene();
            RectTransform s = UIScene.Rect("search", canvas, 0, 0, 400, 40);
            RectTransform f = UIScene.Rect("input", s, 0, 0, 300, 40, typeof(Image), typeof(InputField));
            UIScene.Rect("Text", f, 0, 0, 300, 40, typeof(Text));
            UIScene.Rect("Placeholder", f, 0, 0, 300, 40, typeof(Text));
            f.gameObject.AddComponent<SandyInput>();
            Button(s, "button", 320, 0);
            SandySearch search = s.gameObject.AddComponent<SandySearch>();
            // forceInit makes the search box wire up its child input and button now, before the
            // listener is attached and the click happens.
            search.forceInit();
            List<SandyEvent> asked = UIScene.Hear(search, SandyEventEnum.onClickEvent);
            Host.Frame();

            search.text = "sword";
            // The button spans x 320..400, so the click at 350 lands on it and sends the text set
            // from code as the event data.
            UIScene.Click(350, 20);

            Assert.Single(asked);
            Assert.Equal("sword", asked[0].data);
        }

        [Fact]
        public void ToggleButtonSwapsItsHalvesOnClicksAndToggleImageOnSelection()
        {
            RectTransform canvas = Scene();
            RectTransform t = UIScene.Rect("toggle", canvas, 0, 0, 100, 40);
            SandyButton b1 = Button(t, "btn1", 0, 0);
            SandyButton b2 = Button(t, "btn2", 0, 0);
            SandyToggleButton toggle = t.gameObject.AddComponent<SandyToggleButton>();
            toggle.forceInit();
            Host.Frame();
            // Both buttons share one spot; only the first is shown at the start, so a click there
            // always reaches the visible one.
            Assert.True(b1.isShow() && !b2.isShow());

            // Each click flips toggle and swaps which half is shown: false with btn2 shown, then
            // true again.
            UIScene.Click(40, 20);
            Assert.False(toggle.toggle);
            Assert.True(b2.isShow() && !b1.isShow());
            UIScene.Click(40, 20);
            Assert.True(toggle.toggle);

            RectTransform ti = UIScene.Rect("toggleImg", canvas, 200, 0, 100, 40);
            SandyImage i1 = UIScene.Rect("img1", ti, 0, 0, 40, 40, typeof(Image)).gameObject.AddComponent<SandyImage>();
            SandyImage i2 = UIScene.Rect("img2", ti, 0, 0, 40, 40, typeof(Image)).gameObject.AddComponent<SandyImage>();
            SandyToggleAssImage timg = ti.gameObject.AddComponent<SandyToggleAssImage>();
            List<SandyEvent> selected = UIScene.Hear(timg, SandyEventEnum.selectedEvent);
            // Unselected shows img2 and hides img1, and selectedEvent carries false.
            timg.setSelected(false);
            Assert.True(i2.isShow() && !i1.isShow());
            Assert.Equal(false, selected[0].data);
        }

        [Fact]
        public void PageBarPagesItsDataWithItsButtons()
        {
            RectTransform canvas = Scene();
            RectTransform p = UIScene.Rect("pages", canvas, 0, 0, 300, 40);
            SandyText page = UIScene.Rect("page", p, 100, 0, 100, 40, typeof(Text)).gameObject.AddComponent<SandyText>();
            Button(p, "btnPre", 0, 0);
            Button(p, "btnNext", 220, 0);
            SandyPageBar bar = p.gameObject.AddComponent<SandyPageBar>();
            bar.size = 10;
            bar.isHuiDu = true;
            List<SandyEvent> changes = UIScene.Hear(bar, SandyEventEnum.onChangeEvent);
            ArrayList data = new ArrayList();
            for (int i = 0; i < 23; i++) data.Add("row" + i);

            // 23 rows at 10 a page make 3 pages; setData raises the first page's change.
            bar.setData(data);
            Host.Frame();
            // The next button spans x 220..300; two clicks move from page 1 to page 3, with frames
            // run between them.
            UIScene.Click(250, 20);
            Host.Run(10);
            UIScene.Click(250, 20);
            Host.Frame();

            Assert.Equal(3, bar.currPage);
            Assert.Equal("3/3", page.GetComponent<Text>().text);
            // Pages hold 10, 10 and 3 rows, and the third begins at row20.
            Assert.Equal(new[] { 10, 10, 3 }, changes.ConvertAll(e => ((ArrayList)e.data).Count).ToArray());
            Assert.Equal("row20", ((ArrayList)changes[2].data)[0]);
            // With isHuiDu set, on the last page the next button is disabled while the previous
            // button stays enabled.
            Assert.False(p.Find("btnNext").GetComponent<SandyButton>().isEnable());
            Assert.True(p.Find("btnPre").GetComponent<SandyButton>().isEnable());
        }

        [Fact]
        public void PanelAlphaReachesEveryGraphicUnderIt()
        {
            RectTransform canvas = Scene();
            RectTransform p = UIScene.Rect("panel", canvas, 0, 0, 300, 300, typeof(RectMask2D));
            Image img = UIScene.Rect("img", p, 0, 0, 10, 10, typeof(Image)).GetComponent<Image>();
            Text txt = UIScene.Rect("txt", p, 0, 0, 10, 10, typeof(Text)).GetComponent<Text>();
            SandyPanel panel = p.gameObject.AddComponent<SandyPanel>();

            // The alpha is written into the color of every Image and Text under the panel, and
            // bEnableRectMask2D switches the RectMask2D component.
            panel.alpha = 0.25f;
            panel.bEnableRectMask2D = false;

            Assert.Equal(0.25f, img.color.a, 3);
            Assert.Equal(0.25f, txt.color.a, 3);
            Assert.False(p.GetComponent<RectMask2D>().enabled);
        }
    }
}
