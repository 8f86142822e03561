/*
 * Exercises the three queue types. Lists are built with Item, and the test waits on allComplete
 * for the queues and on each SandyImage's own complete event for the render loader. The queues
 * raise each item's events in list order and keep the list, so load with no argument runs it again
 * from the start. The render loader takes images added to it and loads only those with a
 * loadGroup, one after another.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.Resources.ResScene;

namespace Game.Tests.Resources
{
    // The load queues over a list - SandyLoadQueue (SandyLoader), SandyAssetLoadQueue
    // (SandyAssetLoader), SandyRenderLoader (components loading in turn).
    public class QueueTests : ResTest
    {
        /// <summary>
        /// Every item is bound to scene50. assetId names an asset inside the bundle at url, or a
        /// Resources path when url is empty, as with the popwin/tip item.
        /// </summary>
        static SandyLoadQueueData Item(string url, int type, string assetId = "")
        {
            SandyLoadQueueData d = new SandyLoadQueueData();
            d.url = url;
            d.assetId = assetId;
            d.type = type;
            d.scene = SandySceneEnum.scene50;
            return d;
        }

        /// <summary>
        /// Writes a bundle folder holding a prefab and a 9 by 9 image, and returns its path for the
        /// items' url.
        /// </summary>
        static string ShopBundle()
        {
            Write("StreamingAssets/res/ui/shop.assetbundle/shopWin.prefab", "shopWin RectTransform");
            Write("StreamingAssets/res/ui/shop.assetbundle/shopIcon.png", Png(9, 9));
            return Path.Combine(Streaming, "res/ui/shop.assetbundle");
        }

        [Fact]
        public void LoadQueueRaisesEachItemsEventsThenAllComplete()
        {
            Start();
            Main();
            string shop = ShopBundle();
            Write("www/cdn/notice.xml", "<n/>");
            string notice = Serve().HttpUrl + "/cdn/notice.xml";
            SandyLoadQueue q = new SandyLoadQueue();
            Heard h = Listen(q);

            // The two shop items share one url, so their results carry the same AssetBundle.
            q.load(new List<SandyLoadQueueData> {
                Item(notice, U3dObjectEnum.TextAsset_t),
                Item(shop, U3dObjectEnum.Gameobject_t),
                Item(shop, U3dObjectEnum.Gameobject_t) });

            // The message reports how many completes arrived if allComplete never comes.
            Assert.True(GameState.Until(() => h.allComplete.Count > 0, 600), "queue stalled after " + h.complete.Count);
            Assert.Equal(3, h.complete.Count);
            Assert.Equal("<n/>", ((ResTempData)h.complete[0].data).assetText);
            Assert.Same(((ResTempData)h.complete[1].data).asset, ((ResTempData)h.complete[2].data).asset);
            Assert.NotEmpty(h.progress);
            // Progress text ends with the percentage and the position in the list, here item 1 of
            // 3.
            Assert.EndsWith("%(1/3)", (string)h.progress[0].data);
        }

        [Fact]
        public void LoadQueueRunsItsListAgain()
        {
            Start();
            Main();
            string shop = ShopBundle();
            SandyLoadQueue q = new SandyLoadQueue();
            Heard h = Listen(q);
            List<SandyLoadQueueData> list = new List<SandyLoadQueueData> { Item(shop, U3dObjectEnum.Gameobject_t) };

            q.load(list);
            Assert.True(GameState.Until(() => h.allComplete.Count == 1, 600));
            q.load(list);                      // the same list again
            Assert.True(GameState.Until(() => h.allComplete.Count == 2, 600));
            q.load();                          // and from its start
            Assert.True(GameState.Until(() => h.allComplete.Count == 3, 600), "queue stalled after " + h.complete.Count);
            // Three runs of a one-item list give three completes and three allComplete events.
            Assert.Equal(3, h.complete.Count);
        }

        [Fact]
        public void AssetLoadQueueLoadsTwoAssetsOfOneBundle()
        {
            Start();
            Main();
            string shop = ShopBundle();
            Write("Resources/popwin/tip.prefab", "tip RectTransform");
            SandyAssetLoadQueue q = new SandyAssetLoadQueue();
            Heard h = Listen(q);
            SandyLoadQueueData win = Item(shop, U3dObjectEnum.Gameobject_t, "shopWin");
            SandyLoadQueueData icon = Item(shop, U3dObjectEnum.Texture2D_t, "shopIcon");
            win.haveMultRes = icon.haveMultRes = true;   // a bundle of several assets

            // The first item has an empty url and a Resources path as its asset id. The completes
            // come back in list order, and the bundle items come back under their own asset ids.
            q.load(new List<SandyLoadQueueData> { Item("", U3dObjectEnum.Gameobject_t, "popwin/tip"), win, icon });

            Assert.True(GameState.Until(() => h.allComplete.Count > 0, 600), "queue stalled after " + h.complete.Count);
            Assert.Equal(new[] { "popwin/tip", "shopWin", "shopIcon" }, h.complete.ConvertAll(e => ((ResTempData)e.data).assetId));

            q.load();                                   // the same list again
            Assert.True(GameState.Until(() => h.allComplete.Count == 2, 600), "second round stalled after " + h.complete.Count);
            // The second round repeats all three items, bringing the completes to six.
            Assert.Equal(6, h.complete.Count);
        }

        [Fact]
        public void RenderLoaderLoadsItsGroupOneAfterAnother()
        {
            Start();
            Main();
            Write("Resources/res/img2/shop/a.png", Png(3, 3));
            Write("Resources/res/img2/shop/b.png", Png(5, 5));
            RectTransform canvas = new GameObject("Canvas", typeof(RectTransform)).GetComponent<RectTransform>();
            SandyRenderLoader group = new SandyRenderLoader();
            List<string> order = new List<string>();
            SandyImage[] imgs = new SandyImage[3];
            for (int i = 0; i < 3; i++)
            {
                GameObject go = new GameObject("img" + i, typeof(RectTransform), typeof(RawImage));
                go.transform.SetParent(canvas, false);
                imgs[i] = go.AddComponent<SandyImage>();
                string n = go.name;
                imgs[i].addEventListener(SandyEventEnum.onCompleteEvent, e => order.Add(n));
            }
            imgs[0].source = "res/img2/shop/a.png";
            imgs[1].source = "res/img2/shop/b.png";
            // Each image is loaded once first, so the group run below is a second load; order is
            // cleared before it starts.
            Assert.True(GameState.Until(() => order.Count == 2, 100));
            order.Clear();
            imgs[0].loadGroup = imgs[1].loadGroup = "shop";
            group.add(imgs[0]);
            group.add(imgs[2]);   // not in the group: passed over
            group.add(imgs[1]);

            group.start();

            Assert.True(GameState.Until(() => order.Count == 2, 100));
            // img1 completes after img0 even though img2 was added between them, and it ends with
            // b.png's width of 5.
            Assert.Equal(new[] { "img0", "img1" }, order);
            Assert.Equal(5, imgs[1].getTexture().width);
        }

        [Fact]
        public void RenderLoaderGoesOnWithTheNextWhenTheRunningOneIsRemoved()
        {
            Start();
            Main();
            RectTransform canvas = new GameObject("Canvas", typeof(RectTransform)).GetComponent<RectTransform>();
            SandyRenderLoader group = new SandyRenderLoader();
            List<string> order = new List<string>();
            SandyImage[] imgs = new SandyImage[3];
            for (int i = 0; i < 3; i++)
            {
                Write("Resources/res/img2/shop/p" + i + ".png", Png(3, 3));
                GameObject go = new GameObject("img" + i, typeof(RectTransform), typeof(RawImage));
                go.transform.SetParent(canvas, false);
                imgs[i] = go.AddComponent<SandyImage>();
                string n = go.name;
                imgs[i].addEventListener(SandyEventEnum.onCompleteEvent, e => order.Add(n));
                imgs[i].source = "res/img2/shop/p" + i + ".png";
            }
            Assert.True(GameState.Until(() => order.Count == 3, 100));
            order.Clear();
            foreach (SandyImage img in imgs)
            {
                img.loadGroup = "shop";
                img.loadBindScene = SandySceneEnum.scene60;   // loaded anew, not shared from the first loads
                group.add(img);
            }

            group.start();
            // Removing img0 right after start, while it is the running one, must not stall the
            // group. All three still complete, img0 included, in the order they were added.
            group.remove(imgs[0]);             // the running one

            Assert.True(GameState.Until(() => order.Count == 3, 100), string.Join(",", order));
            Assert.Equal(new[] { "img0", "img1", "img2" }, order);
        }
    }
}
