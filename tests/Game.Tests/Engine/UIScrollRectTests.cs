/*
 * Tests the two ScrollRect subclasses on one vertical, clamped scroll view. The view is 300 px
 * tall, and its content is 1000 px tall and pinned at its top-left corner, so the content can move
 * through 700 px. A normalized position of 1 is the top, where the content's y is 0. A normalized
 * position of 0 is the bottom, where the content's y is 700.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Engine
{
    // SandyScrollRectLoop and SandyScrollRectSimple over the ScrollRect stand-in.
    public class UIScrollRectTests
    {
        /// <summary>
        /// The content's anchors and pivot are at its top-left corner, so its anchored y grows as
        /// it scrolls down.
        /// </summary>
        static T Scroll<T>(out RectTransform content) where T : ScrollRect
        {
            RectTransform canvas = UITestScene.Canvas();
            RectTransform view = UITestScene.Rect("scroll", canvas, 100, 100, 300, 300);
            content = UITestScene.Rect("content", view, 0, 0, 300, 1000);
            content.anchorMin = content.anchorMax = content.pivot = new Vector2(0, 1);
            content.anchoredPosition = Vector2.zero;
            T sr = view.gameObject.AddComponent<T>();
            sr.content = content;
            sr.horizontal = false;
            sr.movementType = ScrollRect.MovementType.Clamped;
            return sr;
        }

        [Fact]
        public void LoopRestartsTheDragFromTheGivenContentPosition()
        {
            Host.Reset();
            RectTransform content;
            SandyScrollRectLoop sr = Scroll<SandyScrollRectLoop>(out content);
            // The content starts at the top, so the normalized position is 1.
            Assert.Equal(1f, sr.verticalNormalizedPosition, 3);

            Host.PointerDown(new Vector2(200, 200));
            Host.PointerMove(new Vector2(200, 230)); // the drag starts here
            Assert.Equal(0f, content.anchoredPosition.y, 3);
            // The drag is restarted from y 300, so only later pointer movement adds to it.
            sr.setContentStartPosition(new Vector2(0, 300));
            Host.PointerMove(new Vector2(200, 250));
            Host.PointerUp(new Vector2(200, 250));

            // The pointer moves 20 px after the restart (230 to 250), so 300 + 20 = 320.
            Assert.Equal(320f, content.anchoredPosition.y, 3);
            // 320 of the 700 px range leaves a normalized position of 1 − 320/700 ≈ 0.543.
            Assert.Equal(1f - 320f / 700f, sr.verticalNormalizedPosition, 3);
        }

        [Fact]
        public void SimpleReportsScrollingOnlyTenFramesAfterAwake()
        {
            Host.Reset();
            // One frame runs before the scroll view is built, so its Awake does not fall on the
            // first frame.
            Host.Frame();
            RectTransform content;
            SandyScrollRectSimple sr = Scroll<SandyScrollRectSimple>(out content);
            int changes = 0;
            sr.onValueChanged.AddListener(v => changes++);

            sr.verticalNormalizedPosition = 0f;
            // Position 0 is the bottom, at the full range of 1000 − 300 = 700 px.
            Assert.Equal(700f, content.anchoredPosition.y, 3);
            Host.Run(5);
            Assert.Equal(0, changes);
            Host.Run(10);
            // The change is reported only once ten frames have passed since Awake: none after 5
            // frames, and exactly one by frame 15.
            Assert.Equal(1, changes);
        }

        /// <summary>
        /// Here the scroll view is built before any frame runs, and the change is still reported
        /// once within 15 frames.
        /// </summary>
        [Fact]
        public void SimpleAwokenOnTheFirstFrameScrollsTooAfterTenFrames()
        {
            Host.Reset();
            RectTransform content;
            SandyScrollRectSimple sr = Scroll<SandyScrollRectSimple>(out content);
            int changes = 0;
            sr.onValueChanged.AddListener(v => changes++);

            sr.verticalNormalizedPosition = 0f;
            Host.Run(15);
            Assert.Equal(1, changes);
        }
    }
}
