/*
 * Drives a 600 x 600 SandyScrollView over a SandyScrollRect with 1200 x 1200 content. Two fingers
 * first spread, then pinch, and a one-finger drag follows. The test listens on the app's zoom
 * events and checks their data. It also checks that the content only moves for the single finger.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.UI
{
    // A two-finger pinch on a SandyScrollView over a SandyScrollRect sends the app's zoom events;
    // one finger drags the view as usual.
    public class UIZoomTests
    {
        [Fact]
        public void PinchOutZoomsInPinchInZoomsOutAndOneFingerStillDrags()
        {
            UIScene.Start();
            UIScene.Main();
            RectTransform canvas = UIScene.Canvas();
            RectTransform view = UIScene.Rect("map", canvas, 0, 0, 600, 600, typeof(Image));
            RectTransform content = UIScene.Rect("content", view, 0, 0, 1200, 1200);
            SandyScrollRect sr = view.gameObject.AddComponent<SandyScrollRect>();
            sr.content = content;
            sr.movementType = ScrollRect.MovementType.Unrestricted;
            sr.inertia = false;
            SandyScrollView map = view.gameObject.AddComponent<SandyScrollView>();
            map.forceInit();
            List<SandyEvent> bigger = UIScene.Hear(SandyEventEnum.zoomBigEvent);
            List<SandyEvent> smaller = UIScene.Hear(SandyEventEnum.zoomSmallEvent);
            Host.Frame();

            Host.PointerDown(new Vector2(200, 200));
            Host.SecondFingerDown(new Vector2(300, 300));
            Host.Frame();
            Host.PointerMove(new Vector2(190, 190));
            // The gaps go from 100 and 100 to 120 and 120 on the two axes. The asserted 40 is the
            // change in the x gap plus the y gap.
            Host.SecondFingerMove(new Vector2(310, 310)); // 20 px further apart on each axis
            Host.Frame();
            Host.PointerMove(new Vector2(200, 200));
            // The gaps become 95 and 100: 195 against the previous 240, a change of -45.
            Host.SecondFingerMove(new Vector2(295, 300)); // 45 px closer together in all
            Host.Frame();
            Host.SecondFingerUp(new Vector2(295, 300));
            Host.PointerUp(new Vector2(200, 200));
            Host.Frame();

            Assert.Equal(new object[] { 40f }, bigger.ConvertAll(e => e.data).ToArray());
            Assert.Equal(new object[] { -45f }, smaller.ConvertAll(e => e.data).ToArray());
            // Both finger moves left the content where it was.
            Assert.Equal(Vector2.zero, content.anchoredPosition); // no drag while two fingers are down

            Host.Run(10);
            UIScene.Drag(new Vector2(300, 300), new Vector2(300, 350));
            // With inertia off and no bounds, the 50 px upward drag moves the content up by
            // exactly 50.
            Assert.Equal(50f, content.anchoredPosition.y, 1);
        }
    }
}
