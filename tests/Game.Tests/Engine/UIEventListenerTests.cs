/*
 * Places two rectangles side by side on a canvas and attaches UIEventListener callbacks. The tests
 * then simulate presses and releases through the host and record which callbacks fire, in what
 * order and on which object. UIEventListener.Get attaches a listener or returns the one already
 * there.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests.Engine
{
    public class UIEventListenerTests
    {
        [Fact]
        public void PressAndReleaseReachTheListenerUnderThePointerOnly()
        {
            Host.Reset();
            RectTransform canvas = UITestScene.Canvas();
            GameObject a = UITestScene.Rect("a", canvas, 100, 100, 80, 40).gameObject;
            GameObject b = UITestScene.Rect("b", canvas, 200, 100, 80, 40).gameObject;
            List<string> heard = new List<string>();
            UIEventListener la = UIEventListener.Get(a);
            la.onMouseDown = (go, e) => heard.Add("down " + go.name);
            la.onMouseUp = (go, e) => heard.Add("up " + go.name);
            la.onClick = (go, e) => heard.Add("click " + go.name + " at " + e.position.x);
            UIEventListener lb = UIEventListener.Get(b);
            lb.onMouseDown = (go, e) => heard.Add("down " + go.name);
            lb.onClick = (go, e) => heard.Add("click " + go.name);

            // A second Get on the same object returns the existing listener, so callbacks set
            // earlier are kept.
            Assert.Same(la, UIEventListener.Get(a));
            // The point (120, 110) lies inside a (x 100..180) and outside b (x 200..280), so b
            // hears nothing.
            UITestScene.Click(120, 110);

            // The order is press, release, then click, and the click event carries the pointer's
            // screen x of 120.
            Assert.Equal(new[] { "down a", "up a", "click a at 120" }, heard);
        }

        [Fact]
        public void ReleaseAwayFromThePressedObjectIsNoClick()
        {
            Host.Reset();
            RectTransform canvas = UITestScene.Canvas();
            GameObject a = UITestScene.Rect("a", canvas, 100, 100, 80, 40).gameObject;
            UITestScene.Rect("b", canvas, 200, 100, 80, 40);
            List<string> heard = new List<string>();
            UIEventListener la = UIEventListener.Get(a);
            la.onMouseUp = (go, e) => heard.Add("up");
            la.onClick = (go, e) => heard.Add("click");

            Host.PointerDown(new Vector2(120, 110));
            // The release at (500, 500) is outside a: the pressed object still gets its up
            // callback, but no click follows.
            Host.PointerUp(new Vector2(500, 500));

            Assert.Equal(new[] { "up" }, heard);
        }
    }
}
