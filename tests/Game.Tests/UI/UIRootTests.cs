using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.UI
{
    // The UI root pads the screen around its 640 x 1136 design area with bars, at two screen
    // shapes: wider than the design (bars left and right) and taller (it turns to matching the
    // width, and the bars go above and below).
    public class UIRootTests
    {
        // The host's canvas layout (as the player does it): the root's size is the screen scaled
        // by the scaler's match between width and height.
        static void Layout(RectTransform root)
        {
            CanvasScaler s = root.GetComponent<CanvasScaler>();
            float logW = Mathf.Log(Screen.width / s.referenceResolution.x, 2);
            float logH = Mathf.Log(Screen.height / s.referenceResolution.y, 2);
            float scale = Mathf.Pow(2, Mathf.Lerp(logW, logH, s.matchWidthOrHeight));
            root.sizeDelta = new Vector2(Screen.width / scale, Screen.height / scale);
        }

        static RectTransform Root(int screenW, int screenH)
        {
            UIScene.Start();
            Host.SetScreenSize(screenW, screenH);
            RectTransform root = UIScene.Canvas("UI Root");
            CanvasScaler s = root.gameObject.AddComponent<CanvasScaler>();
            s.referenceResolution = new Vector2(640, 1136);
            s.matchWidthOrHeight = 1;
            foreach (string b in new[] { "leftBlock", "rightBlock", "topBlock", "bottomBlock" })
                UIScene.Rect(b, root, 0, 0, 10, 10, typeof(Image), typeof(Canvas));
            root.gameObject.AddComponent<SandyUIRoot>();
            for (int i = 0; i < 4; i++)
            {
                Layout(root);
                Host.Frame();
            }
            return root;
        }

        static float Width(RectTransform root, string bar) { return ((RectTransform)root.Find(bar)).rect.width; }
        static float Height(RectTransform root, string bar) { return ((RectTransform)root.Find(bar)).rect.height; }

        [Fact]
        public void AWideScreenGetsBarsLeftAndRight()
        {
            RectTransform root = Root(1080, 1600); // 766.8 x 1136 of design pixels

            Assert.Equal(1136f, root.rect.height, 1);
            Assert.Equal(63.4f, Width(root, "leftBlock"), 1);
            Assert.Equal(63.4f, Width(root, "rightBlock"), 1);
            Assert.Equal(0f, Height(root, "topBlock"));
            Assert.Equal(999, root.Find("leftBlock").GetComponent<Canvas>().sortingOrder);
            Vector3[] c = new Vector3[4];
            ((RectTransform)root.Find("rightBlock")).GetWorldCorners(c);
            Assert.Equal(root.rect.width, c[2].x, 1); // flush with the right edge of the screen
        }

        [Fact]
        public void ATallScreenTurnsToTheWidthAndGetsBarsAboveAndBelow()
        {
            RectTransform root = Root(1080, 2160); // 640 x 1280 once it matches the width

            Assert.Equal(0f, SandyUIRoot.scaler.matchWidthOrHeight);
            Assert.Equal(640f, root.rect.width, 1);
            Assert.Equal(72f, Height(root, "topBlock"), 1);
            Assert.Equal(72f, Height(root, "bottomBlock"), 1);
            Assert.Equal(0f, Width(root, "leftBlock"));
            Vector3[] c = new Vector3[4];
            ((RectTransform)root.Find("bottomBlock")).GetWorldCorners(c);
            Assert.Equal(0f, c[0].y, 1); // down to the bottom edge of the screen
        }
    }
}
