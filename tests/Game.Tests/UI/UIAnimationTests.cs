/*
 * Checks UI animation components driven frame by frame through Host. It covers a sprite
 * animation's timing and its end, an image frame switching to a new source, the falling-flower
 * manager filling columns and spawning more flowers, and a model view that turns its model on drag
 * and reports a tap as a click.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.UI
{
    // A sprite animation playing its frames, and the falling flowers; a model turned by
    // dragging across its view.
    public class UIAnimationTests
    {
        [Fact]
        public void SpriteAnimationPlaysItsFramesAtItsRateAndStopsAtTheLastWhenNotLooping()
        {
            UIScene.Start();
            RectTransform canvas = UIScene.Canvas();
            UISpriteAnimation anim = UIScene.Rect("anim", canvas, 0, 0, 32, 16, typeof(Image)).gameObject.AddComponent<UISpriteAnimation>();
            anim.sprites = UIScene.Atlas("atlas/fx", "f0", "f1", "f2").sprites;
            anim.framesPerSecond = 10;
            anim.loop = false;
            int ends = 0;
            anim.playEndHandle = () => ends++;
            Image img = anim.GetComponent<Image>();

            // Starts playing. The first sprite is recorded before any frame, so shown begins with
            // "f0".
            anim.onLoadSpritesOK();
            List<string> shown = new List<string> { img.sprite.name };
            List<int> at = new List<int>();
            // Records the frame number of each sprite change. At 10 frames a second with frames of
            // 1/30 s, a change is due about every 3 frames; the ranges below leave room for
            // rounding. Twenty frames (2/3 s) is more than enough for all three sprites.
            for (int i = 1; i <= 20; i++)
            {
                Host.Frame(); // 1/30 s
                if (shown[shown.Count - 1] != img.sprite.name)
                {
                    shown.Add(img.sprite.name);
                    at.Add(i);
                }
            }

            Assert.Equal(new[] { "f0", "f1", "f2" }, shown);
            Assert.InRange(at[0], 3, 4); // a tenth of a second a frame
            Assert.InRange(at[1] - at[0], 2, 4);
            // Not looping, it ends on "f2" and calls its end handler exactly once.
            Assert.Equal(1, ends);
            Assert.False(anim.isPlaying);
        }

        [Fact]
        public void ImageFrameShowsTheFramesOfANewSource()
        {
            UIScene.Start();
            string dir = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Host.ResourcesPath, "frames")).FullName;
            foreach (string f in new[] { "a0", "a1", "b0", "b1" })
                System.IO.File.WriteAllBytes(System.IO.Path.Combine(dir, f + ".png"), new Texture2D(2, 2).EncodeToPNG());
            RawImage img = UIScene.Rect("frame", UIScene.Canvas(), 0, 0, 32, 32, typeof(RawImage)).GetComponent<RawImage>();
            SandyImageFrame frames = img.gameObject.AddComponent<SandyImageFrame>();
            // With two images the frames of source "frames/a" are a0 and a1; after one frame a1
            // shows.
            frames.totalImage = 2;

            frames.source = "frames/a";
            Host.Frame();
            Assert.Equal("a1", img.texture.name);
            frames.source = "frames/b";
            // A new source shows its first frame at once, before any frame runs.
            Assert.Equal("b0", img.texture.name);
            Host.Frame();
            Assert.Equal("b1", img.texture.name);
        }

        [Fact]
        public void FlowersFallInEveryColumnOfTheScreenWaveAfterWave()
        {
            UIScene.Start();
            Host.SetScreenSize(640, 1136);
            RectTransform canvas = UIScene.Canvas();
            RectTransform area = UIScene.Rect("flowers", canvas, 0, 1136, 640, 0);
            RectTransform cell = UIScene.Rect("flower", area, 0, 0, 20, 20, typeof(Image), typeof(TweenRectTransform), typeof(flowerCell));
            flowersManager m = area.gameObject.AddComponent<flowersManager>();
            m.modleRes = cell.GetComponent<flowerCell>();

            Host.Frame();
            // Only moving cells are counted; the template cell is also a flowerCell under the
            // area.
            flowerCell[] falling = area.GetComponentsInChildren<flowerCell>().Where(c => c.isMove).ToArray();
            // 100 flowers a screen: columns of 85 px (everyNum), 7 across 640 px
            Assert.Equal(7, falling.Length);
            // Each flower's column is its start x divided by 85, truncated, e.g. 510 / 85 = 6, and
            // columns 0 to 6 each have exactly one flower.
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6 }, falling.Select(c => (int)(c.tween.from.x / 85f)).OrderBy(b => b).ToArray());
            float startY = falling[0].transform.localPosition.y;
            Host.Run(30);
            Assert.True(falling.All(c => c.transform.localPosition.y < startY - 50)); // they fall
            Assert.True(area.GetComponentsInChildren<flowerCell>().Length > 7); // and more come
        }

        [Fact]
        public void DraggingAcrossTheModelViewTurnsTheModelAndATapReportsAClick()
        {
            UIScene.Start();
            UIScene.Main();
            RectTransform canvas = UIScene.Canvas("UI Root");
            canvas.gameObject.AddComponent<CanvasScaler>();
            canvas.gameObject.AddComponent<SandyUIRoot>();
            SandyModelRotation rot = UIScene.Rect("modelView", canvas, 100, 100, 300, 300, typeof(Image)).gameObject.AddComponent<SandyModelRotation>();
            // Raycast hit testing is turned off for the model view.
            rot.UseRaycastHit = false;
            GameObject model = new GameObject("role");
            rot.setRotObj(model);
            List<SandyEvent> clicks = UIScene.Hear(SandyEventEnum.ModelClientEvent);
            Host.Frame();

            UIScene.Drag(new Vector2(200, 200), new Vector2(230, 200), 3);
            // Euler angles wrap into 0 to 360, so a turn of -35 degrees reads as 325.
            Assert.Equal(325f, model.transform.eulerAngles.y, 1); // 35 px to the right (from the press): 35 degrees back
            Assert.Empty(clicks);

            // After the drag, a tap at the same point raises the one click event, where the drag
            // raised none.
            Host.Run(10);
            UIScene.Click(200, 200);
            Assert.Single(clicks);
        }
    }
}
