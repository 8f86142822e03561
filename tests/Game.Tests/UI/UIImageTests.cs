/*
 * Checks the ways SandyImage gets a picture onto an Image or RawImage: an atlas sprite named by
 * its source, an HTTP download stored in a local file, raw PNG bytes and a generated QR code.
 * Downloads run against a LoopbackHttp server whose request count shows whether the cached file
 * was used instead of the network. A failing download is checked by frame count and real time to
 * show that retries end in a single error and no texture. The fill tween is checked halfway and at
 * its end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.UI
{
    // SandyImage - an atlas sprite, a downloaded texture kept in its cache file, a texture from
    // bytes, a QR code, a fill tween; and the retries of a failing download.
    public class UIImageTests
    {
        /// <summary>
        /// Encodes a blank w x h texture as PNG, so tests can check that the decoded picture keeps
        /// those sizes.
        /// </summary>
        static byte[] Png(int w, int h)
        {
            return new Texture2D(w, h).EncodeToPNG();
        }

        static SandyImage RawImage(string name = "img")
        {
            RectTransform canvas = UIScene.Canvas();
            return UIScene.Rect(name, canvas, 0, 0, 100, 100, typeof(RawImage)).gameObject.AddComponent<SandyImage>();
        }

        [Fact]
        public void AtlasSourceShowsItsSpriteAndAwakeKeepsTheImageFill()
        {
            UIScene.Start();
            RectTransform canvas = UIScene.Canvas();
            SandyImage img = UIScene.Rect("icon", canvas, 0, 0, 64, 64, typeof(Image)).gameObject.AddComponent<SandyImage>();
            UIScene.Atlas("atlas2/common/icons", "icon_a", "icon_b");

            // The source string joins the atlas path and the sprite name with a dot.
            img.source = "atlas2/common/icons.icon_b";

            Assert.Equal("icon_b", img.GetComponent<Image>().sprite.name);
            // Setting the sprite leaves the Image's fillAmount at 1.
            Assert.Equal(1f, img.GetComponent<Image>().fillAmount);
        }

        [Fact]
        public void DownloadedTextureIsKeptInItsCacheFileAndTakenFromThereNextTime()
        {
            UIScene.Start();
            UIScene.Main();
            UIScene.Core();
            using (LoopbackHttp server = new LoopbackHttp(Png(12, 7)))
            {
                string url = server.Root + "/pic/a.png";
                string local = Path.Combine(Application.persistentDataPath, "img", "a.png");
                SandyImage first = RawImage("first");
                List<SandyEvent> done = UIScene.Hear(first, SandyEventEnum.onCompleteEvent);

                // The first download fetches from the server once and writes the picture to the
                // given local path.
                first.downloadImg(url, local);
                Assert.True(GameState.Until(() => done.Count > 0));
                Assert.Equal(12, first.getTexture().width);
                Assert.True(File.Exists(local));
                Assert.Equal(1, server.Count);

                SandyImage second = RawImage("second");
                List<SandyEvent> done2 = UIScene.Hear(second, SandyEventEnum.onCompleteEvent);
                // With the local file already present, the second image loads from it, so the
                // server count stays at 1 while the 12 x 7 size comes back unchanged.
                second.downloadImg(url, local);
                Assert.True(GameState.Until(() => done2.Count > 0));
                Assert.Equal(7, second.getTexture().height);
                Assert.Equal(1, server.Count);
            }
        }

        [Fact]
        public void ADownloadThatKeepsFailingEndsInOneErrorAfterThreeTries()
        {
            UIScene.Start();
            UIScene.Main();
            UIScene.Core();
            SandyImage img = RawImage();
            List<SandyEvent> errors = UIScene.Hear(img, SandyEventEnum.onErrorEvent);

            // FreePort gives a port with nothing listening on it, so each attempt fails.
            img.downloadImg("http://127.0.0.1:" + LoopbackHttp.FreePort() + "/pic/none.png", Path.Combine(Application.persistentDataPath, "none.png"));

            // three attempts a second apart, then the error
            Assert.False(Host.RunUntil(() => errors.Count > 0, 50));
            // After 50 frames no error has been raised yet, as the retries are still pending.
            Assert.True(GameState.Until(() => errors.Count > 0)); // each try waits on the loopback in real time
            // 90 more frames show no second error arrives after the first, and no texture is left
            // set.
            Host.Run(90);
            Assert.Single(errors);
            Assert.Null(img.getTexture());
        }

        [Fact]
        public void TextureFromBytesQrCodeAndFillTween()
        {
            UIScene.Start();
            UIScene.Main();
            SandyImage pic = RawImage("pic");
            List<SandyEvent> done = UIScene.Hear(pic, SandyEventEnum.onCompleteEvent);
            // The 9 x 5 bytes are decoded at once, and the complete event is raised a single time.
            pic.setTextureByByte(Png(9, 5), 1, 1);
            Assert.Equal(9, pic.getTexture().width);
            Assert.Single(done);

            SandyImage qr = RawImage("qr");
            // The QR texture takes the requested 128 x 128 size.
            qr.createQRcode("game://invite/42", 128, 128);
            Assert.Equal(128, qr.getTexture().width);

            RectTransform canvas = UIScene.Canvas("Canvas2");
            SandyImage bar = UIScene.Rect("bar", canvas, 0, 0, 100, 10, typeof(Image)).gameObject.AddComponent<SandyImage>();
            List<SandyEvent> full = UIScene.Hear(bar, SandyEventEnum.onFillAmountEndEvent);
            // Tweens fillAmount from 0 to 1 over 0.5 s; a value between 0.1 and 0.9 after 6 frames
            // shows it moves gradually.
            bar.playFillAmount(0f, 1f, 0.5f);
            Host.Run(6);
            Assert.InRange(bar.fillAmount, 0.1f, 0.9f);
            Host.Run(20);
            Assert.Equal(1f, bar.fillAmount, 3);
            Assert.Single(full);
        }
    }
}
