/*
 * Builds small scenes by hand for several editor and test components, runs frames on the test
 * host, and checks what each component visibly does. The cases are particle systems paused and
 * resumed through GUI buttons, DOTween moves, typing and path tweens, and a bezier move. They also
 * cover an encrypted image file decoded into a texture, a UI click that sets a role dissolve
 * effect, a system font taken from a Text, and a transform helper's log line.
 */
using System;
using System.IO;
using Game.Tests.Engine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Platform
{
    // The editor and test components, each on a scene built as their own scene holds them.
    // (check/checkManager, testPlay and the AVPro demos have their tests in Engine/ and Plugins/.)
    public class EditorComponentTests
    {
        [Fact]
        public void EffectPlayEditor_pauses_and_resumes_every_particle_system_of_its_effect()
        {
            PlatformScene.Fresh();
            var effect = new GameObject("fx");
            var inner = new GameObject("inner");
            inner.transform.SetParent(effect.transform, false);
            var hidden = new GameObject("hidden");
            hidden.transform.SetParent(inner.transform, false);
            // The inactive grandchild checks that systems under inactive objects are paused and
            // resumed as well.
            hidden.SetActive(false);
            ParticleSystem[] all = { effect.AddComponent<ParticleSystem>(), inner.AddComponent<ParticleSystem>(), hidden.AddComponent<ParticleSystem>() };
            // Looping keeps every system playing, so isPlaying later reflects the buttons and not
            // a run that has finished.
            foreach (var ps in all) { var main = ps.main; main.loop = true; ps.Play(false); }
            var editor = new GameObject("EffectPlayEditor").AddComponent<EffectPlayEditor>();
            editor.effect = effect;
            // A few frames pass so the editor is running before any button is pressed.
            Host.Run(3);

            Host.PressGUIButton("pause");                      // its OnGUI buttons, in the next frame
            Host.Frame();
            Assert.All(all, ps => Assert.False(ps.isPlaying));
            Host.PressGUIButton("play");
            Host.Frame();
            Assert.All(all, ps => Assert.True(ps.isPlaying));
        }

        [Fact]
        public void TestDOTween_buttons_run_their_tweens()
        {
            PlatformScene.Fresh();
            RectTransform canvas = UITestScene.Canvas();
            var t = new GameObject("test").AddComponent<TestDOTween>();
            t.img = UITestScene.Rect("img", canvas, 100, 100, 50, 50).gameObject.AddComponent<Image>();
            t.img2 = UITestScene.Rect("img2", canvas, 300, 100, 50, 50).gameObject.AddComponent<Image>();
            t.text = UITestScene.Rect("text", canvas, 100, 300, 400, 50).gameObject.AddComponent<Text>();
            t.go = new GameObject("go");
            t._camera = new GameObject("cam").AddComponent<Camera>();
            Host.Frame();                                       // Start builds the tweens

            // The expected end point is one unit left of and one unit above img's position, taken
            // before any tween moves.
            Vector3 to = new Vector3(t.img.transform.position.x - 1, t.img.transform.position.y + 1, 0);
            t.startNewTweenMove();
            t.startText();
            // Ten frames of 0.1 s give one second, which is enough for the move to end while the
            // typing has only begun. Fifty more frames let the whole text, with its color tag,
            // appear.
            Host.Run(10, 0.1f);
            Assert.Equal(to, t.go.transform.position);
            Assert.NotEqual("", t.text.text);
            Host.Run(50, 0.1f);
            Assert.Equal("测试打字文字效果,123456,123456<color=#ff0000>1234</color>", t.text.text);

            t.startPath();
            Host.Run(5, 0.1f);
            // The camera is sampled half a second into the path, and it must have left the origin
            // by then.
            Vector3 midway = t._camera.transform.position;
            Assert.NotEqual(Vector3.zero, midway);
            t.stopPath();
            // After stopPath, five more frames must leave the camera exactly where it stopped.
            Host.Run(5, 0.1f);
            Assert.Equal(midway, t._camera.transform.position);
        }

        [Fact]
        public void TestDOTweenb_click_moves_its_object_along_the_bezier()
        {
            PlatformScene.Fresh();
            var t = new GameObject("test").AddComponent<TestDOTweenb>();
            t.go = new GameObject("go");
            Host.Frame();

            t.onClickHandler();
            // At 0.3 s the object has left the origin. At 1.3 s in all it rests at (-0.085, 0.65),
            // compared to three decimals.
            Host.Run(3, 0.1f);
            Assert.NotEqual(Vector3.zero, t.go.transform.position);
            Host.Run(10, 0.1f);
            Vector3 end = t.go.transform.position;
            Assert.Equal(-0.085f, end.x, 3);
            Assert.Equal(0.65f, end.y, 3);
        }

        [Fact]
        public void TestLoadImg_shows_what_the_image_cipher_gives_it()
        {
            string dir = PlatformScene.Fresh();
            new GameObject("ImageDESManager").AddComponent<ImageDESManager>();
            var t = new GameObject("TestLoadImg").AddComponent<TestLoadImg>();
            t.img = new GameObject("img", typeof(RectTransform)).AddComponent<RawImage>();

            // Its own file is on the author's Windows disk: here the load fails and nothing is shown.
            t.loadStart();
            Host.Run(10);
            // The failed load must leave the texture null and log no exception.
            Assert.Null(t.img.texture);
            Assert.Empty(PlatformScene.Exceptions());

            // The sealed file is written into the fresh temp folder. loadImg is then called
            // directly, with the component's loadBackHandler bound by name as the callback.
            string file = Path.Combine(dir, "6001.im");
            File.WriteAllBytes(file, SealImage(2, 3));
            var show = (Action<Texture2D>)Delegate.CreateDelegate(typeof(Action<Texture2D>), t, "loadBackHandler");
            ImageDESManager.Instance.loadImg("file://" + file, show);
            Assert.True(GameState.Until(() => t.img.texture != null)); // WWW reads the file on its thread
            // Width 2 and height 3 come from the header that SealImage wrote.
            Assert.Equal(2, t.img.texture.width);
            Assert.Equal(3, t.img.texture.height);
        }

        // An ".im" file: width, height and the image bytes under the client's DES key.
        static byte[] SealImage(int w, int h)
        {
            // The plain data is width and height as two Int32s from BinaryWriter, followed by a
            // fixed byte run. That run holds w and h as single bytes, so they must stay below 256.
            var plain = new MemoryStream();
            var bw = new BinaryWriter(plain);
            bw.Write(w);
            bw.Write(h);
            bw.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, (byte)w, 0, 0, 0, (byte)h, 8, 6, 0, 0, 0 });
            using (var des = System.Security.Cryptography.DES.Create())
            {
                // DES takes an 8-byte key and IV, so DES_KEY and DES_IV must each encode to
                // exactly 8 UTF-8 bytes, or these setters throw.
                des.Key = System.Text.Encoding.UTF8.GetBytes(ImageDESManager.DES_KEY);
                des.IV = System.Text.Encoding.UTF8.GetBytes(ImageDESManager.DES_IV);
                byte[] p = plain.ToArray();
                // The default mode and padding of DES.Create apply here, and the decrypting side
                // has to match them to recover the plain bytes.
                return des.CreateEncryptor().TransformFinalBlock(p, 0, p.Length);
            }
        }

        [Fact]
        public void SandyTest_ugui_click_plays_the_chosen_role_effect()
        {
            PlatformScene.Fresh();
            RectTransform canvas = UITestScene.Canvas();
            var role = new GameObject("role");
            var body = new GameObject("body");
            body.transform.SetParent(role.transform, false);
            var renderer = body.AddComponent<MeshRenderer>();
            renderer.material = new Material(Shader.Find("Standard"));
            var sm = role.AddComponent<SandyRoleMaterial>();
            // A dissolve time of 0.5 s against the later 20 frames of 0.05 s (one second) lets the
            // dissolve amount reach 1.
            sm.dissolveTime = 0.5f;

            GameObject button = UITestScene.Rect("button", canvas, 100, 100, 80, 40).gameObject;
            button.AddComponent<Image>();
            var test = button.AddComponent<SandyTest_ugui>();
            test.testTarget = role;
            test.testSelectID = SandyRoleEffectEnum.Effect_Dissolved;
            Host.Frame();
            // After one frame the component has set itself as the static s_root.
            Assert.Same(test, SandyTest_ugui.s_root);

            // The click point is chosen to fall on the button, so its click handler runs the
            // selected effect on testTarget.
            UITestScene.Click(120, 110);
            Host.Run(20, 0.05f);
            Assert.Equal(SandyRoleEffectEnum.Effect_Dissolved, sm.effectID);
            Assert.Equal(1f, renderer.material.GetFloat("_DissolveAmount"));
        }

        [Fact]
        public void SandyuguiPre_takes_the_system_font_from_its_Text()
        {
            PlatformScene.Fresh();
            RectTransform canvas = UITestScene.Canvas();
            GameObject root = UITestScene.Rect("pre", canvas, 0, 0, 200, 100).gameObject;
            // The root stays inactive while SandyuguiPre is added, so its Awake runs only on
            // activation, when the child Text and its font already exist.
            root.SetActive(false);
            Text label = UITestScene.Rect("Text", root.transform, 0, 0, 200, 100).gameObject.AddComponent<Text>();
            label.font = new Font();
            root.AddComponent<SandyuguiPre>();
            root.SetActive(true);
            Host.Frame();

            // The static sysFont must be the very font object set on the child Text.
            Assert.Same(label.font, SandyLuaIO.sysFont);
        }

        [Fact]
        public void testAltas_holds_nothing_and_its_transform_helper_logs()
        {
            PlatformScene.Fresh();
            var go = new GameObject("testAltas");
            go.AddComponent<testAltas>();
            Host.Frame();
            // test222 is a Transform extension; only its "2222" log line and the absence of
            // exceptions are checked.
            go.transform.test222();
            Assert.Contains("2222", Host.Log);
            Assert.Empty(PlatformScene.Exceptions());
        }
    }
}
