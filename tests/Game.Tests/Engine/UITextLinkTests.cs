using UnityEngine;
using Xunit;

namespace Game.Tests.Engine
{
    // SandyTextLink: a click on the text of an <a href=...> link reports the href.
    public class UITextLinkTests
    {
        [Fact]
        public void ClickOnTheLinkTextReportsItsHref()
        {
            Host.Reset();
            RectTransform canvas = UITestScene.Canvas();
            SandyTextLink link = UITestScene.Rect("link", canvas, 100, 100, 400, 40).gameObject.AddComponent<SandyTextLink>();
            link.font = new Font("Arial");
            link.fontSize = 20;
            link.text = "go <a href=shop>here</a> now";
            string clicked = null;
            link.onHrefClick.AddListener(h => clicked = h);

            // "go " is 30 px wide at size 20, so "here" spans x 130..170 on the top line.
            UITestScene.Click(300, 130);
            Assert.Null(clicked);
            UITestScene.Click(150, 130);
            Assert.Equal("shop", clicked);
        }
    }
}
