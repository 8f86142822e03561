using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Engine
{
    // The UI stand-in itself: what the code above it relies on.
    public class UIStandInTests
    {
        [Fact]
        public void ButtonClicksUnlessItsCanvasGroupStopsRaycasts()
        {
            Host.Reset();
            RectTransform canvas = UITestScene.Canvas();
            RectTransform panel = UITestScene.Rect("panel", canvas, 0, 0, 500, 500);
            GameObject b = UITestScene.Rect("button", panel, 100, 100, 80, 40).gameObject;
            b.AddComponent<Image>();
            int clicks = 0;
            b.AddComponent<Button>().onClick.AddListener(() => clicks++);

            UITestScene.Click(120, 110);
            Assert.Equal(1, clicks);
            panel.gameObject.AddComponent<CanvasGroup>().blocksRaycasts = false;
            UITestScene.Click(120, 110);
            Assert.Equal(1, clicks);
            Assert.False(EventSystem.current.IsPointerOverGameObject());
        }

        [Fact]
        public void EventTriggerEntriesHearEnterExitAndDrag()
        {
            Host.Reset();
            RectTransform canvas = UITestScene.Canvas();
            GameObject a = UITestScene.Rect("a", canvas, 100, 100, 80, 40).gameObject;
            List<string> heard = new List<string>();
            EventTrigger t = a.AddComponent<EventTrigger>();
            foreach (EventTriggerType type in new[] { EventTriggerType.PointerEnter, EventTriggerType.PointerExit, EventTriggerType.BeginDrag, EventTriggerType.Drag, EventTriggerType.EndDrag, EventTriggerType.PointerClick })
            {
                EventTrigger.Entry e = new EventTrigger.Entry();
                e.eventID = type;
                e.callback.AddListener(d => heard.Add(type.ToString()));
                t.triggers.Add(e);
            }

            Host.PointerMove(new Vector2(110, 110));
            Host.PointerDown(new Vector2(110, 110));
            Host.PointerMove(new Vector2(112, 110)); // under the drag threshold
            Host.PointerMove(new Vector2(300, 110));
            Host.PointerUp(new Vector2(300, 110));

            Assert.Equal(new[] { "PointerEnter", "PointerExit", "BeginDrag", "Drag", "EndDrag" }, heard);
        }

        [Fact]
        public void TogglesOfAGroupExcludeEachOther()
        {
            Host.Reset();
            ToggleGroup group = new GameObject("group").AddComponent<ToggleGroup>();
            Toggle a = new GameObject("a").AddComponent<Toggle>();
            Toggle b = new GameObject("b").AddComponent<Toggle>();
            a.group = group;
            b.group = group;
            List<string> changes = new List<string>();
            a.onValueChanged.AddListener(v => changes.Add("a " + v));

            a.isOn = true;
            b.isOn = true;

            Assert.False(a.isOn);
            Assert.Equal(new[] { "a True", "a False" }, changes);
            b.isOn = false; // the last one on stays on
            Assert.True(b.isOn);
        }

        [Fact]
        public void TextSizesComeFromThePlainMetric()
        {
            Host.Reset();
            Text t = UITestScene.Rect("t", UITestScene.Canvas(), 0, 0, 100, 30).gameObject.AddComponent<Text>();
            t.fontSize = 20;
            t.text = "abcdefghijkl<b>m</b>";

            Assert.Equal(130f, t.preferredWidth, 3);  // 13 ASCII characters of 10 px, tags take no room
            Assert.Equal(48f, t.preferredHeight, 3);  // wrapped at 100 px: two lines of 24 px
            t.text = "中文";
            Assert.Equal(40f, t.preferredWidth, 3);
        }
    }
}
