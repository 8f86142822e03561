/*
 * Checks that UIDepth gives its object a Canvas with overrideSorting and the set order. It then
 * checks that a pointer press over two overlapping rectangles reaches the sorted one, even though
 * the other was added later.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests.Engine
{
    public class UIDepthTests
    {
        [Fact]
        public void StartPutsTheObjectOnItsOwnSortedCanvas()
        {
            Host.Reset();
            RectTransform canvas = UITestScene.Canvas();
            GameObject below = UITestScene.Rect("below", canvas, 100, 100, 80, 40).gameObject;
            below.AddComponent<UIDepth>().order = 5;
            // The rectangle lies exactly over "below" and was added after it, so without sorting
            // it would be drawn above it.
            GameObject above = UITestScene.Rect("above", canvas, 100, 100, 80, 40).gameObject;
            above.AddComponent<UnityEngine.UI.Image>();

            Host.Frame();

            Canvas c = below.GetComponent<Canvas>();
            Assert.NotNull(c);
            Assert.True(c.overrideSorting);
            Assert.Equal(5, c.sortingOrder);
            // The sorted canvas now draws, and is hit, above its later sibling.
            bool pressedBelow = false;
            UIEventListener.Get(below).onMouseDown = (go, e) => pressedBelow = true;
            // The point (120, 110) lies inside both rectangles (x 100..180, y 100..140).
            Host.PointerDown(new Vector2(120, 110));
            Assert.True(pressedBelow);
        }
    }
}
