/*
 * Tests each effect component on its own GameObject. Each test starts a fresh host world with
 * Begin, then advances game time with Seconds, which runs round(seconds / 0.05) frames. It then
 * checks transform, colour or material values against the component's timing and curves. Most
 * tests end by calling Restore and checking that the starting values come back. The reseter tests
 * build a small hierarchy and check that pausing, hiding and showing reach the children's
 * components.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.Motion.MotionScene;

namespace Game.Tests.Motion
{
    // The effect components of an effect prefab, run by the host's frames (HEffectRotation, ScrollUV and
    // Delay are in Engine/TimedEffectTests).
    public class EffectTests
    {
        /// <summary>
        /// Builds a material on the sandy/Effect shader with one named colour set. The
        /// material-colour test uses it as the shared asset, which must stay untouched.
        /// </summary>
        static Material MaterialWith(string colorName, Color c)
        {
            Material m = new Material(Shader.Find("sandy/Effect"));
            m.SetColor(colorName, c);
            return m;
        }

        [Fact]
        public void HEffectCurveAnim_MovesAndScalesByItsCurvesAfterDelayThenHides()
        {
            Begin();
            var go = new GameObject("fx");
            var anim = go.AddComponent<HEffectCurveAnim>();
            // The delay pushes the whole curve back: with a 1 s duration, the curve runs from 0.2
            // s to 1.2 s of game time.
            anim.delay = 0.2f;
            anim.duration = 1f;
            // The position is the curve value times valueScale, so with (2,0,0) only x moves,
            // ending at 2.
            anim.infos.Add(new HEffectCurveAnim.Info { type = HEffectCurveAnim.Info.PROPERTY_TYPE.POSITION, valueScale = new Vector3(2, 0, 0) });
            // Scale grows from 1 by the curve times valueScale. A z of 0 keeps localScale.z at 1,
            // so halfway gives (1.5, 1.5, 1).
            anim.infos.Add(new HEffectCurveAnim.Info { type = HEffectCurveAnim.Info.PROPERTY_TYPE.SCALE, valueScale = new Vector3(1, 1, 0) });

            Seconds(0.15f);                    // still in its delay
            Assert.Equal(Vector3.zero, go.transform.localPosition);
            // 0.15 s plus 0.55 s is 0.7 s; less the 0.2 s delay, that leaves 0.5 s of a 1 s curve.
            // The expected x of 1 is 2 × 0.5, which matches a curve rising linearly from 0 to 1.
            Seconds(0.55f);                    // half way through the curve
            Near(1f, go.transform.localPosition.x);
            Near(new Vector3(1.5f, 1.5f, 1f), go.transform.localScale);
            // 1.3 s in total is past the 1.2 s end, so the object is expected to be deactivated.
            // The looser 0.15 tolerance on x allows for the last frame landing near the end.
            Seconds(0.6f);
            Assert.False(go.activeSelf);
            Near(2f, go.transform.localPosition.x, 0.15f);

            // Restore must put back the pose captured before the first frame, not the end pose.
            // Otherwise a pooled effect would start from x = 2.
            anim.Restore();                    // reuse: back to the pose it started from, and again
            Assert.Equal(Vector3.zero, go.transform.localPosition);
            Assert.Equal(Vector3.one, go.transform.localScale);
            go.SetActive(true);
            // After reactivating, the delay applies again: 0.45 s less 0.2 s is 0.25 of the curve,
            // and 2 × 0.25 = 0.5.
            Seconds(0.45f);
            Near(0.5f, go.transform.localPosition.x);
        }

        [Fact]
        public void HEffectCurveAnim_TurnsAboutTheWorldAxesInWorldSpace()
        {
            Begin();
            var go = new GameObject("fx");
            // A 90° turn about z leaves forward at (0,0,1). Only the world-space y turn below then
            // moves it, to (1,0,0).
            go.transform.rotation = Quaternion.Euler(0, 0, 90);
            var anim = go.AddComponent<HEffectCurveAnim>();
            // worldSpace makes the y angle turn about the world's up axis rather than the object's
            // own, already tilted, axes.
            anim.infos.Add(new HEffectCurveAnim.Info { type = HEffectCurveAnim.Info.PROPERTY_TYPE.ROTATION, worldSpace = true, valueScale = new Vector3(0, 90, 0) });

            Seconds(1.5f);                     // the whole curve: 90 degrees about the world's up
            Near(new Vector3(1, 0, 0), go.transform.forward);
        }

        [Fact]
        public void HEffectGraphicColor_FadesTheEnabledChannelOnlyAndRestores()
        {
            Begin();
            var go = new GameObject("glow", typeof(RectTransform));
            Image img = go.AddComponent<Image>();
            img.color = new Color(1f, 0.5f, 0.5f, 1f);
            var fx = go.AddComponent<HEffectGraphicColor>();
            fx.duration = 1f;
            // The curve runs from 1 at time 0 to 0 at time 1, so halfway the alpha factor is 0.5.
            fx.curve = AnimationCurve.Linear(0, 1, 1, 0);
            // The flags follow r, g, b, a order. Only alpha is enabled, so g must keep exactly 0.5
            // while alpha fades.
            fx.enableWhich = new[] { false, false, false, true };

            Seconds(0.5f);
            Near(0.5f, img.color.a, 0.06f);
            Assert.Equal(0.5f, img.color.g);
            // 1.1 s is past the 1 s duration, so the component hides its object.
            Seconds(0.6f);
            Assert.False(go.activeSelf);

            // Restore returns the colour captured at the start, including the faded alpha.
            fx.Restore();
            Assert.Equal(new Color(1f, 0.5f, 0.5f, 1f), img.color);
        }

        [Fact]
        public void HEffectMaterialColor_MovesItsOwnMaterialCopyTowardsToColor()
        {
            Begin();
            var go = new GameObject("flash");
            MeshRenderer r = go.AddComponent<MeshRenderer>();
            Material shared = MaterialWith("_TintColor", new Color(0.2f, 0.2f, 0.2f, 1f));
            r.sharedMaterial = shared;
            var fx = go.AddComponent<HEffectMaterialColor>();
            fx.toColor = new Color(1f, 0f, 0f, 1f);
            // Only the red channel is enabled, so green stays 0.2 while red moves towards the
            // target red of 1.
            fx.enableWhich = new[] { true, false, false, false };

            Seconds(0.5f);
            Color c = r.material.GetColor("_TintColor");
            Near(0.6f, c.r, 0.05f);            // 0.2 + (1 - 0.2) * 0.5
            Assert.Equal(0.2f, c.g);
            // Reading r.material gives a per-renderer copy. The component must write to that copy
            // so the shared asset keeps 0.2, as the next two asserts check.
            Assert.NotSame(shared, r.material);
            Assert.Equal(0.2f, shared.GetColor("_TintColor").r);
            Assert.False(shared.HasProperty("_Color"));

            fx.Restore();
            Near(0.2f, r.material.GetColor("_TintColor").r, 0.001f);
        }

        /// <summary>
        /// Builds a 2 × 2 sprite sheet at 4 frames per second and runs one frame so the component's
        /// Start has run. It returns the renderer's material instance. The tile scale is then 1/2
        /// on each axis, and tile n sits at offset (0.5 × column, 0.5 for the top row or 0 for the
        /// bottom row).
        /// </summary>
        static (GameObject, Material) Sheet(HEffectSpriteAnim.PLAYMODE mode)
        {
            var go = new GameObject("sheet");
            go.AddComponent<MeshFilter>();
            go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("sandy/Effect"));
            var fx = go.AddComponent<HEffectSpriteAnim>();
            fx.tilingX = 2;
            fx.tilingY = 2;
            fx.fps = 4f;                       // a tile each 0.25 s
            fx.playMode = mode;
            Host.Run(1, Dt);
            return (go, go.GetComponent<Renderer>().material);
        }

        [Fact]
        public void HEffectSpriteAnim_ShowsOneTileAtATimeInItsOrder()
        {
            Begin();
            var (_, m) = Sheet(HEffectSpriteAnim.PLAYMODE.DEFAULT);
            Assert.Equal(new Vector2(0.5f, 0.5f), m.mainTextureScale);   // the first tile from the start
            Assert.Equal(new Vector2(0f, 0.5f), m.mainTextureOffset);    // top left
            // One setup frame of 0.05 s plus 5 frames makes 0.3 s, and floor(0.3 × 4) = 1.
            Seconds(0.25f);                                              // 0.3 s: tile 1, top right
            Assert.Equal(new Vector2(0.5f, 0.5f), m.mainTextureOffset);
            Seconds(0.25f);                                              // 0.55 s: tile 2, bottom left
            Assert.Equal(new Vector2(0f, 0f), m.mainTextureOffset);

            Begin();
            // Begin resets the host world, so the second sheet runs on its own clock.
            var (_, inv) = Sheet(HEffectSpriteAnim.PLAYMODE.INVERSE);
            // Inverse order starts at tile 3, bottom right, then steps back to tile 2.
            Assert.Equal(new Vector2(0.5f, 0f), inv.mainTextureOffset);  // last tile first
            Seconds(0.25f);
            Assert.Equal(new Vector2(0f, 0f), inv.mainTextureOffset);
        }

        [Fact]
        public void HEffectSpriteAnim_PingPongTurnsBackOnTheSheetsLastTile()
        {
            Begin();
            var (_, m) = Sheet(HEffectSpriteAnim.PLAYMODE.PINGPONG);
            // 0.8 s × 4 is 3.2, so the sheet shows tile 3, the last one.
            Seconds(0.75f);                                              // 0.8 s: tile 3, bottom right
            Assert.Equal(new Vector2(0.5f, 0f), m.mainTextureOffset);
            // At 1.05 s the index is 4. Ping-pong shows the last tile again rather than jumping
            // straight to tile 2, so the cycle is 0,1,2,3,3,2,1,0.
            Seconds(0.25f);                                              // 1.05 s: on the way back, tile 3 again
            Assert.Equal(new Vector2(0.5f, 0f), m.mainTextureOffset);
            Seconds(0.25f);                                              // 1.3 s: tile 2
            Assert.Equal(new Vector2(0f, 0f), m.mainTextureOffset);
            // At 2.05 s the index is 8, and 8 mod 8 = 0 gives tile 0 again.
            Seconds(0.75f);                                              // 2.05 s: back at tile 0, top left
            Assert.Equal(new Vector2(0f, 0.5f), m.mainTextureOffset);
        }

        [Fact]
        public void HEffectUVAnim_ScrollsAndWrapsThenRestoresItsOffset()
        {
            Begin();
            var go = new GameObject("water");
            MeshRenderer r = go.AddComponent<MeshRenderer>();
            r.sharedMaterial = new Material(Shader.Find("sandy/Effect"));
            // The asset's own offset of 0.1 is kept so Restore has something to return to.
            r.sharedMaterial.mainTextureOffset = new Vector2(0.1f, 0f);
            var fx = go.AddComponent<HEffectUVAnim>();
            fx.speed = new Vector2(0.5f, 0f);

            Seconds(1.5f);
            // The expected 0.75 is 0.5 × 1.5: the scroll is counted from zero, not from the
            // asset's 0.1.
            Near(0.75f, r.material.mainTextureOffset.x);
            Seconds(1f);                       // 1.25 wraps to 0.25
            Near(0.25f, r.material.mainTextureOffset.x);
            // Restore puts back the 0.1 offset read from the material before scrolling began.
            fx.Restore();
            Assert.Equal(new Vector2(0.1f, 0f), r.material.mainTextureOffset);
        }

        [Fact]
        public void HEffectReseter_PausesEverythingHidesAtItsEndAndRestartsChildrenOnShow()
        {
            Begin();
            var root = new GameObject("effect");
            var reseter = root.AddComponent<HEffectReseter>();
            reseter.duration = 1f;
            var uvGo = new GameObject("uv");
            uvGo.transform.SetParent(root.transform, false);
            MeshRenderer r = uvGo.AddComponent<MeshRenderer>();
            r.sharedMaterial = new Material(Shader.Find("sandy/Effect"));
            uvGo.AddComponent<HEffectUVAnim>().speed = new Vector2(0.2f, 0f);
            // A particle system, a trail and an animator sit beside the UV scroll so one Pasue
            // call can be checked against every kind of child motion.
            ParticleSystem ps = uvGo.AddComponent<ParticleSystem>();
            ps.Play();
            TrailRenderer trail = uvGo.AddComponent<TrailRenderer>();
            trail.time = 2f;
            Animator animator = uvGo.AddComponent<Animator>();

            Seconds(0.5f);
            // Pasue freezes children by setting animator speed to 0 and the trail's time to
            // float.MaxValue, which keeps trail points from fading. It also stops the reseter's
            // own end timer, which is why the root is still active after a further second.
            reseter.Pasue();
            float offset = r.material.mainTextureOffset.x;
            float psTime = ps.time;
            Assert.Equal(0f, animator.speed);
            Assert.Equal(float.MaxValue, trail.time);
            Seconds(1f);                       // frozen: no scroll, no particles, no end
            Assert.Equal(offset, r.material.mainTextureOffset.x);
            Assert.Equal(psTime, ps.time);
            Assert.True(root.activeSelf);

            // Resume must put back each saved value: animator speed 1, trail time 2 and the
            // particles playing.
            reseter.Resume();
            Assert.Equal(1f, animator.speed);
            Assert.Equal(2f, trail.time);
            Assert.True(ps.isPlaying);
            Seconds(0.3f);
            Assert.True(r.material.mainTextureOffset.x > offset);
            // 0.5 s before the pause plus 0.6 s after it is 1.1 s of unpaused time. That passes
            // the 1 s duration, so the root hides.
            Seconds(0.3f);                     // 1 s of unpaused time: hidden
            Assert.False(root.activeSelf);

            // Activating the root restarts its children: the scroll returns to zero and then
            // reaches 0.2 × 0.5 = 0.1 after 0.5 s. The reseter's timer also starts over, so the
            // root is still shown.
            root.SetActive(true);              // shown again: children start over
            Assert.Equal(Vector2.zero, r.material.mainTextureOffset);
            Seconds(0.5f);
            Near(0.1f, r.material.mainTextureOffset.x);
            Assert.True(root.activeSelf);
        }

        [Fact]
        public void HEffectReseter_ShowsChildrenHiddenFromTheStartWithTheirOwnLookOnItsNextShow()
        {
            Begin();
            var root = new GameObject("effect");
            root.AddComponent<HEffectReseter>();
            var uvGo = new GameObject("uv");
            uvGo.SetActive(false);             // hidden in the prefab, as the two below
            uvGo.transform.SetParent(root.transform, false);
            MeshRenderer r = uvGo.AddComponent<MeshRenderer>();
            r.sharedMaterial = new Material(Shader.Find("sandy/Effect"));
            uvGo.AddComponent<HEffectUVAnim>().speed = new Vector2(0.2f, 0f);
            var glowGo = new GameObject("glow", typeof(RectTransform));
            glowGo.SetActive(false);
            glowGo.transform.SetParent(root.transform, false);
            Image img = glowGo.AddComponent<Image>();
            img.color = new Color(1f, 0.5f, 0.5f, 1f);
            glowGo.AddComponent<HEffectGraphicColor>();
            var poseGo = new GameObject("pose");
            poseGo.SetActive(false);
            poseGo.transform.SetParent(root.transform, false);
            poseGo.transform.localPosition = new Vector3(1, 2, 3);
            poseGo.transform.localScale = new Vector3(2, 2, 2);
            poseGo.AddComponent<HEffectCurveAnim>();
            // The children are inactive, so none of their components has started or recorded a
            // starting value yet.
            Seconds(0.1f);

            root.SetActive(false);
            // Toggling the root makes the reseter activate the children that were hidden in the
            // prefab.
            root.SetActive(true);              // the reseter shows its children, never started before
            Assert.True(uvGo.activeSelf && glowGo.activeSelf && poseGo.activeSelf);
            Seconds(0.5f);
            // The scroll runs from zero at 0.2 per second, giving 0.1 after 0.5 s.
            Near(0.1f, r.material.mainTextureOffset.x);
            // The colour and pose asserts check that the first show leaves each child's own values
            // in place. They must not be reset to values that were never recorded.
            Assert.Equal(new Color(1f, 0.5f, 0.5f, 1f), img.color);
            Assert.Equal(new Vector3(1, 2, 3), poseGo.transform.localPosition);
            Assert.Equal(new Vector3(2, 2, 2), poseGo.transform.localScale);
        }

        [Fact]
        public void HEffectReseter_DestroyEndsTheObject()
        {
            Begin();
            var root = new GameObject("once");
            var reseter = root.AddComponent<HEffectReseter>();
            reseter.duration = 0.5f;
            // DESTORY, as spelled in the enum, destroys the object at the end of the duration
            // instead of hiding it.
            reseter.endAction = HEffectReseter.ENDACTION.DESTORY;
            Seconds(0.6f);
            // Unity's overloaded equality makes a destroyed object compare equal to null.
            Assert.True(root == null);
        }

        [Fact]
        public void HEffectUVAnimWithShader_WritesItsScrollOnceKeepingTheAssetsZW()
        {
            Begin();
            var go = new GameObject("beam");
            MeshRenderer r = go.AddComponent<MeshRenderer>();
            Material shared = new Material(Shader.Find("sandy/Scroll"));
            // Both scroll vectors carry z and w values in the asset so the test can see which
            // parts the component overwrites.
            shared.SetVector("_Scroll_XY", new Vector4(0, 0, 3, 4));
            shared.SetVector("_Scroll_XY_2", new Vector4(0, 0, 5, 6));
            r.sharedMaterial = shared;
            var fx = go.AddComponent<HEffectUVAnimWithShader>();
            fx.FunctionID = 2;
            fx.mainTexScroll = new Vector2(0.1f, 0.2f);

            // One frame runs Start, which writes the function id and the scroll into the
            // renderer's material instance.
            Host.Run(1, Dt);
            Material m = r.material;
            Assert.Equal(2f, m.GetFloat("_FunctionID"));
            // Only x and y take mainTexScroll; z and w keep the asset's 3 and 4.
            Assert.Equal(new Vector4(0.1f, 0.2f, 3, 4), m.GetVector("_Scroll_XY"));
            Assert.Equal(new Vector4(0, 0, 5, 6), m.GetVector("_Scroll_XY_2"));   // a zero scroll is left alone
            // The shared asset keeps its zero scroll, so the writes went to the instance only.
            Assert.Equal(new Vector4(0, 0, 3, 4), shared.GetVector("_Scroll_XY"));

            fx.mainTexScroll = new Vector2(9, 9);                                  // read once, at Start
            Host.Run(3, Dt);
            Assert.Equal(new Vector4(0.1f, 0.2f, 3, 4), m.GetVector("_Scroll_XY"));
        }
    }
}
