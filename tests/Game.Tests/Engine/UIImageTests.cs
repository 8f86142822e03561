using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Engine
{
    public class UIImageTests
    {
        [Fact]
        public void IsAnImageToldApartByType()
        {
            Host.Reset();
            RectTransform canvas = UITestScene.Canvas();
            GameObject go = UITestScene.Rect("img", canvas, 0, 0, 50, 50).gameObject;
            UIImage img = go.AddComponent<UIImage>();
            img.type = Image.Type.Filled;
            img.fillAmount = 1.5f;

            Assert.Same(img, go.GetComponent<Image>());
            Assert.Null(UITestScene.Rect("plain", canvas, 0, 0, 50, 50).gameObject.AddComponent<Image>() as UIImage);
            Assert.Equal(1f, img.fillAmount);
            Assert.NotNull(go.GetComponent<CanvasRenderer>());
        }
    }
}
