/*
 * Checks the SandyComponent base through simulated pointer input on a 200 x 100 component. The
 * checks cover the order of pointer events, drags, size on stretched anchors, long press, show and
 * hide, timers up to Dispose, the wait after a click, and the focus, enabled and input gates. Each
 * test builds a fresh scene through Comp, which records event names in the order heard.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.UI
{
    // The component base. Pointer events from the host reach a SandyComponent's listeners;
    // show/hide; its timers; and the gates every pointer event passes.
    public class UIComponentTests
    {
        /// <summary>
        /// Adds one listener per event name, and each listener appends that name to the list
        /// returned through heard. The frame at the end lets the listeners be hooked before input
        /// arrives.
        /// </summary>
        static SandyComponent Comp(out List<string> heard, params string[] events)
        {
            UIScene.Start();
            UIScene.Main();
            RectTransform canvas = UIScene.Canvas();
            SandyComponent comp = UIScene.Rect("comp", canvas, 100, 100, 200, 100, typeof(Image)).gameObject.AddComponent<SandyComponent>();
            List<string> list = new List<string>();
            foreach (string e in events)
            {
                // Copies the loop value so that each lambda keeps its own event name.
                string name = e;
                comp.addEventListener(name, evt => list.Add(name));
            }
            heard = list;
            Host.Frame();
            return comp;
        }

        [Fact]
        public void PressReleaseClickHoverAndDragReachTheListeners()
        {
            List<string> heard;
            Comp(out heard, SandyEventEnum.onMouseDownEvent, SandyEventEnum.onMouseUpEvent, SandyEventEnum.onClickEvent,
                SandyEventEnum.OnMouseInEvent, SandyEventEnum.OnMouseOutEvent,
                SandyEventEnum.onDragStart, SandyEventEnum.onDragDropMove, SandyEventEnum.onDragDropRelease);

            // Moving onto the component sends OnMouseIn before any press.
            Host.PointerMove(new Vector2(150, 150));
            UIScene.Click(150, 150);
            Host.Run(10); // pointer events wait a moment after a click
            // This drag yields the mouse-down, the drag start, three moves, the mouse-up and the
            // release in the expected list.
            UIScene.Drag(new Vector2(150, 150), new Vector2(190, 150), 2);
            Host.PointerMove(new Vector2(500, 500));

            Assert.Equal(new[] { "OnMouseInEvent", "onMouseDownEvent", "onMouseUpEvent", "onClickEvent",
                "onMouseDownEvent", "onDragStart", "onDragDropMove", "onDragDropMove", "onDragDropMove", "onMouseUpEvent", "onDragDropRelease",
                "OnMouseOutEvent" }, heard); // the release that ends a drag is no click
        }

        [Fact]
        public void TouchMoveAndDragMoveBothHearADragWhicheverIsAddedFirst()
        {
            // Runs twice, once with touchMove added first and once with dragMove first.
            foreach (string[] order in new[] {
                new[] { SandyEventEnum.touchMoveEvent, SandyEventEnum.onDragDropMove },
                new[] { SandyEventEnum.onDragDropMove, SandyEventEnum.touchMoveEvent } })
            {
                List<string> heard;
                // Each pass builds a new scene and component.
                Comp(out heard, order);
                UIScene.Drag(new Vector2(150, 150), new Vector2(190, 150), 2);
                Assert.Contains("touchMoveEvent", heard);
                Assert.Contains("onDragDropMove", heard);
            }
        }

        [Fact]
        public void WidthAndHeightOnStretchedAnchorsLeaveTheOtherSideAsItWas()
        {
            List<string> heard;
            SandyComponent comp = Comp(out heard);
            RectTransform rt = comp.rectTransform;
            rt.anchorMax = new Vector2(0, 1);  // stretched over the canvas's 1136 height, less 100
            rt.sizeDelta = new Vector2(200, -100);
            // Setting the width keeps the height stretched over the canvas at 1136 - 100 = 1036.
            comp.width = 300;
            Assert.Equal(new Vector2(300, 1036), comp.getSize());

            rt.anchorMax = new Vector2(1, 0);  // stretched over the canvas's 640 width, less 100
            rt.sizeDelta = new Vector2(-100, 100);
            // Setting the height keeps the width stretched at 640 - 100 = 540.
            comp.height = 50;
            Assert.Equal(new Vector2(540, 50), comp.getSize());
        }

        [Fact]
        public void LongPressFiresAfterItsTimeOnlyWhileHeld()
        {
            List<string> heard;
            SandyComponent comp = Comp(out heard, SandyEventEnum.onKeepMouseDownEvent);
            // 1.5 s is 45 frames.
            comp.keepMouseDownTime = 1.5f;
            Host.Frame();

            Host.PointerDown(new Vector2(150, 150));
            // 30 frames make 1 s, short of 1.5 s, so the release comes before the long press can
            // fire.
            Host.Run(30);
            Host.PointerUp(new Vector2(150, 150));
            Host.Run(60);
            Assert.Empty(heard);

            Host.PointerDown(new Vector2(150, 150));
            // 60 frames make 2 s, past 1.5 s. The event fires once while the pointer is held.
            Host.Run(60);
            Host.PointerUp(new Vector2(150, 150));
            Assert.Equal(new[] { "onKeepMouseDownEvent" }, heard);
        }

        [Fact]
        public void ShowHideAndTimersLiveUntilDispose()
        {
            List<string> heard;
            SandyComponent comp = Comp(out heard);
            comp.hide();
            Assert.False(comp.isShow());
            comp.show();
            Assert.True(comp.isShow() && comp.gameObject.activeSelf);

            int ticks = 0, once = 0;
            // The interval repeats every 0.5 s and the timeout runs once after 0.25 s.
            comp.setInterval(a => ticks++, 0.5f);
            comp.setTimeout(a => once++, 0.25f);
            Host.Run(31); // a little over one second
            // Ticks come at 0.5 s and 1.0 s, and the timeout fires once.
            Assert.Equal(2, ticks);
            Assert.Equal(1, once);

            comp.Dispose();
            Host.Run(30);
            // After Dispose, 30 more frames add no ticks.
            Assert.Equal(2, ticks);
        }

        [Fact]
        public void PointerEventsWaitAfterAClickUnlessTheComponentTakesThemAtOnce()
        {
            List<string> heard;
            SandyComponent comp = Comp(out heard, SandyEventEnum.onClickEvent, SandyEventEnum.onMouseDownEvent);
            UIScene.Click(150, 150);
            // The second click follows at once, so its mouse-down is held back by the wait while
            // its click still comes through.
            UIScene.Click(150, 150);
            Assert.Equal(new[] { "onMouseDownEvent", "onClickEvent", "onClickEvent" }, heard);

            heard.Clear();
            // With the flag set, a click right after the others gives both events.
            comp.IsMouseEventWithoutDelay = true;
            UIScene.Click(150, 150);
            Assert.Equal(new[] { "onMouseDownEvent", "onClickEvent" }, heard);
        }

        [Fact]
        public void NoPointerEventsOutOfFocusDisabledOrWithInputOff()
        {
            List<string> heard;
            SandyComponent comp = Comp(out heard, SandyEventEnum.onClickEvent);
            // Each gate is checked alone: no focus, then disabled, then input off.
            comp.IsFocus = false;
            UIScene.Click(150, 150);
            comp.IsFocus = true;
            comp.setEnabled(false);
            UIScene.Click(150, 150);
            comp.setEnabled(true);
            SandyInputManager.Instance().enabled = false;
            UIScene.Click(150, 150);
            Assert.Empty(heard);

            SandyInputManager.Instance().enabled = true;
            UIScene.Click(150, 150);
            // Once all three gates are open again, the click is heard exactly once.
            Assert.Single(heard);
        }

        [Fact]
        public void ASecondListenerOfAPointerEventDoesNotDoubleTheEvent()
        {
            List<string> heard;
            SandyComponent comp = Comp(out heard, SandyEventEnum.onMouseDownEvent, SandyEventEnum.onMouseUpEvent);
            comp.bindSoundId = "click1"; // a second down listener, hooked after the first
            Host.Frame();

            UIScene.Click(150, 150);

            // The sound hook adds a down listener, yet each event is still heard exactly once.
            Assert.Equal(new[] { "onMouseDownEvent", "onMouseUpEvent" }, heard);
        }
    }
}
