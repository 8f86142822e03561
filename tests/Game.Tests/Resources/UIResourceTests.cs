/*
 * Checks the shared UI materials, atlas bookkeeping per scene, sprite lookup in a UIAtlas, and the
 * UI work GameMain spreads over frames. Most facts need Start and Main so GameMain runs each
 * frame; the atlas lookup fact needs only Start. Ui builds a bare UI object for a component under
 * test.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.Resources.ResScene;

namespace Game.Tests.Resources
{
    // The shared UI materials, the atlases and their statistics, and the UI work that GameMain
    // spreads over frames.
    public class UIResourceTests : ResTest
    {
        /// <summary>
        /// Makes a GameObject with a RectTransform, adds the listed components first and T last,
        /// and returns the T.
        /// </summary>
        static T Ui<T>(string name, params System.Type[] comps) where T : Component
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            foreach (System.Type t in comps) go.AddComponent(t);
            return go.AddComponent<T>();
        }

        [Fact]
        public void GreyAndDissolveUseTheSharedMaterials()
        {
            Start();
            Main();
            SandyImage icon = Ui<SandyImage>("icon", typeof(Image));
            // Greying assigns the one shared grey material to the Image rather than a copy, which
            // the Assert.Same below relies on.
            icon.toGray(true);
            Material grey = icon.GetComponent<Image>().material;
            Assert.Same(UIMaterialManager.instance.getMaterialUIGray(), grey);
            Assert.Equal("sandy/SandyUIShader", grey.shader.name);
            Assert.Equal("sandyGray", grey.name);

            // a panel dissolves through the one shared material, driven by GameMain each frame
            Material dissolve = UIMaterialManager.instance.getMaterialUIDissolve();
            Assert.Equal(64, dissolve.GetTexture("_DissolveTex").width); // the picture that ships, res/img2/dissolve/dissolve.png
            // The dissolve runs on the shared material: after 30 frames _Amount is about half
            // (0.45 to 0.55), after 90 it has reached at least 1.2, and 10 frames later it has not
            // moved, so the effect has stopped.
            Ui<SandyPanel>("bagWin").playDissolve();
            Host.Run(30);
            Assert.InRange(dissolve.GetFloat("_Amount"), 0.45f, 0.55f);
            Host.Run(60);
            float end = dissolve.GetFloat("_Amount");
            Assert.True(end >= 1.2f);
            Host.Run(10);
            Assert.Equal(end, dissolve.GetFloat("_Amount"));
        }

        /// <summary>
        /// The atlas name is the URL's last path part, e.g. "atlas2/pop/popatlas" gives "popatlas".
        /// </summary>
        static ResTempData PopAtlas(string pop, string url)
        {
            // the data SandyPopupwinManager.loadPopwinAtlas builds
            ResTempData d = SandyUITools.createResData();
            d.url = url;
            d.atlas = url.Substring(url.LastIndexOf('/') + 1);
            d.scene = pop;
            d.userResourcesLoad = true;
            d.async = false;
            return d;
        }

        [Fact]
        public void AtlasesAreCountedPerSceneAndLetGoWithTheirLastScene()
        {
            Start();
            Main();
            SandyCore.forcePC = true;   // atlases come from their UI bundles, as on a phone
            Write("StreamingAssets/res/ui/atlas2/pop/popatlas.assetbundle/popatlas.prefab", "popatlas UIAtlas");
            Write("StreamingAssets/res/ui/atlas2/common/commonatlas.assetbundle/commonatlas.prefab", "commonatlas UIAtlas");
            ResManager.registerScene("bagWin");
            ResManager.registerScene("shopWin");
            List<Heard> loads = new List<Heard>();
            // popatlas is loaded for bagWin and for shopWin, and commonatlas for bagWin only. Each
            // load is awaited before the next starts.
            foreach (ResTempData d in new[] { PopAtlas("bagWin", "atlas2/pop/popatlas"), PopAtlas("shopWin", "atlas2/pop/popatlas"), PopAtlas("bagWin", "atlas2/common/commonatlas") })
            {
                // Only commonatlas is marked common, so the scene disposals below treat the two
                // atlases differently.
                d.isCommonAtlas = d.atlas == "commonatlas";
                SandyLoader l = new SandyLoader();
                loads.Add(Listen(l));
                l.load(d);
                Assert.True(GameState.Until(() => loads[loads.Count - 1].Ended, 100));
            }

            UIAtlas atlas = SandyThemeManager.getAtlas("atlas2/pop/popatlas");
            Assert.NotNull(atlas);
            // The full path and the name in another letter case both find the same atlas.
            Assert.Same(atlas, SandyThemeManager.getAtlas("PopAtlas"));
            // Scenes are listed in the order they loaded the atlas.
            Assert.Equal(new[] { "bagWin", "shopWin" }, UGUIstatistics.getAtlas("popatlas").getScenes());
            Assert.True(UGUIstatistics.isCommonAtlas("commonatlas"));

            // Dropping bagWin keeps popatlas, which shopWin still uses, and keeps commonatlas,
            // because it is common even though bagWin was its only scene. Dropping shopWin then
            // removes popatlas from both the theme manager and the statistics.
            UGUIstatistics.disposeAtlasByScene("bagWin");
            Assert.True(SandyThemeManager.containerAtlas("popatlas"));
            Assert.True(SandyThemeManager.containerAtlas("commonatlas"));
            UGUIstatistics.disposeAtlasByScene("shopWin");
            Assert.False(SandyThemeManager.containerAtlas("popatlas"));
            Assert.Null(UGUIstatistics.getAtlas("popatlas"));
        }

        [Fact]
        public void AtlasFindsItsSpritesByName()
        {
            Start();
            UIAtlas atlas = new GameObject("icons").AddComponent<UIAtlas>();
            Sprite a = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero);
            Sprite a2 = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero);
            Sprite b = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero);
            a.name = a2.name = "gold";
            b.name = "gem";
            // The null entry is skipped, and of the two sprites named "gold" the first (a, not a2)
            // is found.
            atlas.sprites = new[] { a, null, a2 };
            Assert.Same(a, atlas.getSprite("gold"));
            Assert.Null(atlas.getSprite("gem"));
            atlas.sprites = new[] { b };
            Assert.Null(atlas.getSprite("gem"));   // the name map is made once...
            atlas.parser(true);                     // ...until it is made again
            Assert.Same(b, atlas.getSprite("gem"));
        }

        [Fact]
        public void TextsAreWrittenAndObjectsDisposedAFewAFrame()
        {
            Start();
            Main();
            // With two texts written and two objects disposed per frame, the five of each go 2, 4,
            // 5 over three frames, as asserted below.
            SandyLuaIO.setUpdateTotal(20, 2, 20);
            SandyCore._clearMemSpeed = 2;
            List<Text> texts = new List<Text>();
            for (int i = 0; i < 5; i++)
            {
                SandyText t = Ui<SandyText>("label" + i, typeof(Text));
                texts.Add(t.GetComponent<Text>());
                // Setting the text only queues it, so it shows on the Text component some frames
                // later, which the "n" prefix count measures.
                t.text = "n" + i;
                SandyMonoBehCache.Add(new RalreLinMonoBehaviour());
            }
            // A separate list of the cached objects, so they can still be counted whatever the
            // cache holds later.
            List<RalreLinMonoBehaviour> monos = SandyMonoBehCache.monos.ConvertAll(m => (RalreLinMonoBehaviour)m);

            int[] written = new int[3], disposed = new int[3];
            for (int f = 0; f < 3; f++)
            {
                Host.Frame();
                written[f] = texts.FindAll(t => t.text.StartsWith("n")).Count;
                disposed[f] = monos.FindAll(m => m.isDispose).Count;
            }
            Assert.Equal(new[] { 2, 4, 5 }, written);
            Assert.Equal(new[] { 2, 4, 5 }, disposed);
        }
    }
}
