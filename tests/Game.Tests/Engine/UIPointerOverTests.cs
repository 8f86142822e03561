/*
 * Checks IPointerOverUI in both of its forms: one is given a canvas and a screen point, the other
 * follows the mouse position set by Host.PointerMove. EventSystem.current is checked alongside the
 * second form.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Engine
{
    // IPointerOverUI: whether a screen point (or the mouse) is over a UI graphic.
    public class UIPointerOverTests
    {
        [Fact]
        public void TellsWhetherThePointIsOverAGraphic()
        {
            Host.Reset();
            RectTransform canvas = UITestScene.Canvas();
            // The GraphicRaycaster lets the canvas's graphics be hit by the point checks.
            canvas.gameObject.AddComponent<GraphicRaycaster>();
            UITestScene.Rect("button", canvas, 100, 100, 80, 40).gameObject.AddComponent<Image>();
            IPointerOverUI over = new IPointerOverUI();

            // The point (150, 120) lies inside the 100..180 by 100..140 image; (300, 120) is
            // outside it.
            Assert.True(over.IsPointerOverUIObjectS(canvas.GetComponent<Canvas>(), new Vector2(150, 120)));
            Assert.False(over.IsPointerOverUIObjectS(canvas.GetComponent<Canvas>(), new Vector2(300, 120)));

            Host.PointerMove(new Vector2(150, 120));
            Assert.True(over.IsPointerOverUIObjectA());
            Assert.True(EventSystem.current.IsPointerOverGameObject());
            Host.PointerMove(new Vector2(300, 300));
            Assert.False(over.IsPointerOverUIObjectA());
            Assert.False(EventSystem.current.IsPointerOverGameObject());
        }
    }
}
