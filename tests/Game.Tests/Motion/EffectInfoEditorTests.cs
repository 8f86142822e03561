/*
 * Exercises EffectInfoEditor on hand-built effects in the MotionScene host. Each test calls Begin
 * for a fresh world, builds its objects, and advances frames with Host.Run or Seconds. It then
 * reads particle settings, active flags, audio playback, sorting orders, layers and shaders.
 * Effect adds the editor last to an inactive object, so none of its Unity callbacks run until the
 * test activates it. SandyCore.renderLevel is static, so the test that changes it restores it.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Game.Tests.Motion.MotionScene;

namespace Game.Tests.Motion
{
    // EffectInfoEditor on an effect prefab: particle cuts and child hiding by SandyCore.renderLevel,
    // its delayed sounds, auto hide, pre-cache frames, orphan removal and the draw order it packs.
    public class EffectInfoEditorTests
    {
        /// <summary>
        /// SetParent with false keeps the new child's local transform at its defaults rather than
        /// adjusting it to hold a world pose.
        /// </summary>
        static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        // An effect as loaded: inactive until set up, under a parent, shown at the end.
        static (GameObject fx, ParticleSystem a, ParticleSystem b) Effect(out EffectInfoEditor editor)
        {
            var holder = new GameObject("holder");
            var fx = new GameObject("fx");
            fx.SetActive(false);
            fx.transform.SetParent(holder.transform, false);
            // System a (cap 50, rate 25, one burst of 30) shows the cut on all three values.
            // System b (cap 5, bursts of 20 and 4) shows a small cap kept while every burst is
            // still cut.
            ParticleSystem a = Child(fx, "a").AddComponent<ParticleSystem>();
            ParticleSystem.MainModule main = a.main;
            main.maxParticles = 50;
            ParticleSystem.EmissionModule em = a.emission;
            em.rateOverTime = 25f;
            em.SetBursts(new[] { new ParticleSystem.Burst(0f, 30) });
            ParticleSystem b = Child(fx, "b").AddComponent<ParticleSystem>();
            ParticleSystem.MainModule mainB = b.main;
            mainB.maxParticles = 5;
            b.emission.SetBursts(new[] { new ParticleSystem.Burst(0f, 20), new ParticleSystem.Burst(0.5f, 4) });
            Child(fx, "g");
            Child(fx, "z");
            Child(fx, "q");
            editor = fx.AddComponent<EffectInfoEditor>();
            return (fx, a, b);
        }

        /// <summary>
        /// GetBursts copies into an array sized by burstCount, so an index past the last burst
        /// throws.
        /// </summary>
        static short Burst(ParticleSystem ps, int i)
        {
            var bursts = new ParticleSystem.Burst[ps.emission.burstCount];
            ps.emission.GetBursts(bursts);
            return bursts[i].maxCount;
        }

        /// <summary>
        /// activeSelf is the child's own flag, so the result holds whether fx is active or not; a
        /// missing child name makes Find return null and this line throw.
        /// </summary>
        static bool Shown(GameObject fx, string child) { return fx.transform.Find(child).gameObject.activeSelf; }

        /// <summary>
        /// Each level gets a fresh effect, built after the level is set and shown with one frame
        /// run, so cuts never stack. Trace at M: cap 50 becomes min(50, 30) / 2 = 15, and bursts
        /// 30, 20 and 4 become 15, 10 and 4. L cuts the same inputs to 3, 2, 3 and 2, and H only
        /// caps 50 at 30. M hides g, L hides g and z, and H hides q.
        /// </summary>
        [Fact]
        public void RenderLevel_CutsParticlesAndBurstsOfEachSystemAndHidesItsChildren()
        {
            Begin();
            // Saved here and restored in finally, so a failing assertion does not leave the static
            // level changed for later tests.
            int level = SandyCore.renderLevel;
            try
            {
                SandyCore.renderLevel = SandyRoleEffectEnum.RenderLevel_M;
                var (m, ma, mb) = Effect(out _);
                m.SetActive(true);
                Host.Run(1, Dt);
                SandyCore.renderLevel = SandyRoleEffectEnum.RenderLevel_L;
                var (l, la, lb) = Effect(out _);
                l.SetActive(true);
                Host.Run(1, Dt);
                SandyCore.renderLevel = SandyRoleEffectEnum.RenderLevel_H;
                var (h, ha, hb) = Effect(out _);
                h.SetActive(true);
                Host.Run(1, Dt);

                Assert.Equal(15, ma.main.maxParticles);               // 50 capped at 30, halved
                Assert.Equal(15f, ma.emission.rateOverTime.constant); // 25 * 0.6
                Assert.Equal(5, mb.main.maxParticles);                // under 10: left alone
                Assert.Equal(15, Burst(ma, 0));                       // each system's bursts, once
                Assert.Equal(10, Burst(mb, 0));
                Assert.Equal(4, Burst(mb, 1));
                Assert.False(Shown(m, "g"));
                Assert.True(Shown(m, "z") && Shown(m, "q"));

                Assert.Equal(3, la.main.maxParticles);
                Assert.Equal(2f, la.emission.rateOverTime.constant);
                Assert.Equal(3, Burst(la, 0));
                Assert.Equal(2, Burst(lb, 0));
                Assert.False(Shown(l, "g") || Shown(l, "z"));
                Assert.True(Shown(l, "q"));

                Assert.Equal(30, ha.main.maxParticles);
                Assert.Equal(25f, ha.emission.rateOverTime.constant);
                Assert.Equal(20, Burst(hb, 0));
                Assert.False(Shown(h, "q"));
                Assert.True(Shown(h, "g") && Shown(h, "z"));
            }
            finally
            {
                SandyCore.renderLevel = level;
            }
        }

        /// <summary>
        /// Only the AudioSource whose clip is hit is checked; the entry with no matching clip and
        /// the one with no delay just sit in the list. With Dt 0.05, Seconds(0.4f) is 8 frames and
        /// Seconds(0.2f) is 4, so the 0.5 s delay falls between the checks.
        /// </summary>
        [Fact]
        public void DelayedSound_PlaysItsDelayAfterEachShowLessPauses()
        {
            string dir = Begin();
            Directory.CreateDirectory(Path.Combine(dir, "Resources"));
            File.WriteAllBytes(Path.Combine(dir, "Resources", "hit.wav"), new byte[8]);
            var (fx, _, _) = Effect(out EffectInfoEditor editor);
            AudioSource src = fx.AddComponent<AudioSource>();
            src.clip = UnityEngine.Resources.Load<AudioClip>("hit");
            editor.sounds = new[] { "hit,0.5", "nosuch,0.2", "hit" };

            fx.SetActive(true);
            Seconds(0.4f);
            Assert.False(src.isPlaying);
            Seconds(0.2f);
            Assert.True(src.isPlaying);

            fx.SetActive(false);               // hidden: the sound stops
            Assert.False(src.isPlaying);
            Seconds(1f);
            fx.SetActive(true);                // shown again: the delay counts from now
            Seconds(0.2f);
            Assert.False(src.isPlaying);
            editor.pause();
            Seconds(1f);
            editor.resume();                   // paused time does not count
            // Counted since the reshow: 0.2 s, then the paused second left out, then 0.2 s. That
            // gives 0.4 s here and 0.6 s at the next check.
            Seconds(0.2f);
            Assert.False(src.isPlaying);
            Seconds(0.2f);
            Assert.True(src.isPlaying);

            editor.soundEnabled = false;       // with sound off a due sound is held back
            fx.SetActive(false);
            fx.SetActive(true);
            Seconds(2f);
            Assert.False(src.isPlaying);
        }

        /// <summary>
        /// One effect per rule plus a parentless editor. The parked effect has preCacheDisTime 1
        /// yet stays shown, and the parented effects outlive the orphan.
        /// </summary>
        [Fact]
        public void AutoHide_PreCacheFramesAndOrphanRemoval()
        {
            Begin();
            var (ui, _, _) = Effect(out EffectInfoEditor uiEditor);
            uiEditor.isUIEffect = true;
            uiEditor.time = 0.5f;
            var (cache, _, _) = Effect(out EffectInfoEditor cacheEditor);
            cacheEditor.preCacheDisTime = 3;
            var (parked, _, _) = Effect(out EffectInfoEditor parkedEditor);
            parkedEditor.preCacheDisTime = 1;
            parked.transform.position = new Vector3(10000, 0, 0);
            var orphan = new GameObject("orphan");
            orphan.AddComponent<EffectInfoEditor>();
            Host.Run(1, Dt);                   // shown once the game runs (a start time of 0 means not shown)
            ui.SetActive(true);
            cache.SetActive(true);
            parked.SetActive(true);

            Host.Run(2, Dt);
            Assert.True(cache.activeSelf);
            Host.Run(1, Dt);                   // the third counted frame
            Assert.False(cache.activeSelf);
            // The UI effect has already had 3 frames (0.15 s), so this check is at 0.45 s and the
            // next at 0.7 s, on either side of time 0.5.
            Seconds(0.3f);
            Assert.True(ui.activeSelf);
            Seconds(0.25f);
            Assert.False(ui.activeSelf);
            ui.SetActive(true);                // each show hides again after time
            Seconds(0.4f);
            Assert.True(ui.activeSelf);
            Seconds(0.2f);
            Assert.False(ui.activeSelf);
            Assert.True(parked.activeSelf);    // parked at x = 10000: left alone

            Host.Run(60, Dt);                  // more than 60 frames without a parent
            // Unity's overloaded == makes a destroyed object equal null; cache is inactive but
            // still exists.
            Assert.True(orphan == null);
            Assert.True(parked != null && cache != null);
        }

        /// <summary>
        /// Packing with base 100 ranks the distinct orders: -3 goes to 101, the 5s of r2, r3 and
        /// the sort go to 102, and 20 goes to 103, so equal orders share a slot. The canvas, never
        /// given an order, takes the sort's 102. Had its own 0 counted as a value, the 5s would
        /// have landed on 103.
        /// </summary>
        [Fact]
        public void Layers_PackDrawOrderAboveABaseAndPutSwfShadersOnTheSwfLayer()
        {
            Begin();
            var fx = new GameObject("fx");
            EffectInfoEditor editor = fx.AddComponent<EffectInfoEditor>();
            Renderer r1 = Child(fx, "r1").AddComponent<MeshRenderer>();
            r1.sortingOrder = -3;
            r1.sharedMaterial = new Material(Shader.Find("sandy/SandyEffectShaderOpaque"));
            Renderer r2 = Child(fx, "r2").AddComponent<MeshRenderer>();
            r2.sortingOrder = 5;
            r2.sharedMaterial = new Material(Shader.Find("Particles/Additive"));
            Renderer r3 = Child(fx, "r3").AddComponent<SkinnedMeshRenderer>();
            r3.sortingOrder = 5;
            r3.sharedMaterial = new Material(Shader.Find("sandy/SandyEffectShaderOpaque"));
            Renderer r4 = Child(fx, "r4").AddComponent<MeshRenderer>();
            r4.sortingOrder = 20;
            GameObject uiPart = Child(fx, "ui");
            Canvas canvas = uiPart.AddComponent<Canvas>();
            SandyRenderSort sort = uiPart.AddComponent<SandyRenderSort>();
            Host.Run(1, Dt);
            sort.order = 5;

            editor.layer_resetCompLayerByLayer(100);
            Assert.Equal(101, r1.sortingOrder);
            Assert.Equal(102, r2.sortingOrder);
            Assert.Equal(102, r3.sortingOrder);
            Assert.Equal(102, sort.order);
            Assert.Equal(102, canvas.sortingOrder);
            Assert.Equal(103, r4.sortingOrder);

            // Layers follow the material's shader. Both SandyEffectShaderOpaque renderers, mesh
            // and skinned, go to LayerEnum.swf, and the Particles/Additive one goes to
            // LayerEnum.ui.
            editor.resetEffectFlower();
            Assert.Equal(LayerEnum.swf, r1.gameObject.layer);
            Assert.Equal(LayerEnum.swf, r3.gameObject.layer);
            Assert.Equal(LayerEnum.ui, r2.gameObject.layer);
            Assert.Equal(0, r4.gameObject.layer);      // no material: untouched

            // Only materials with the named shader change; r1 keeps its own.
            editor.replaceShader_MeshRenderer("Particles/Additive", "sandy/Additive_m");
            Assert.Equal("sandy/Additive_m", r2.sharedMaterial.shader.name);
            Assert.Equal("sandy/SandyEffectShaderOpaque", r1.sharedMaterial.shader.name);
        }
    }
}
