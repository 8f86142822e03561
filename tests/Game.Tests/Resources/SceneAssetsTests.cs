/*
 * Loads scene prefabs and checks what the scene components do to them. A bundled prefab is
 * described as text and loaded through SandyGameCache with a callback that fills in its materials
 * and baked maps, and the test then checks the shader variants, child activity, listener and sky
 * set up at render level M. Hand-built scenes test the lightmap swap and its timed fade back,
 * particle culling and cutting by render level, and lookup by name in SharedAssets and
 * ConfigCache. Frames run at about 1/30 s, so 30 frames make a second.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Game.Tests.Resources.ResScene;

namespace Game.Tests.Resources
{
    // The behaviour of scene prefabs - SceneAssets with SandySceneRenderManager, SkyAssets,
    // SharedAssets, ConfigCache.
    public class SceneAssetsTests : ResTest
    {
        /// <summary>
        /// Builds a material on the named shader with the given _FunctionID. _FuncTex is set only
        /// when a texture is passed, so a material made without one has no function texture of its
        /// own.
        /// </summary>
        static Material Mat(string shader, float funcId, Texture2D funcTex = null)
        {
            Material m = new Material(Shader.Find(shader));
            m.SetFloat("_FunctionID", funcId);
            if (funcTex != null) m.SetTexture("_FuncTex", funcTex);
            return m;
        }

        [Fact]
        public void SceneFromItsBundleTakesTheRenderLevelLightmapAndLerp()
        {
            Start();
            Main();
            // The text's first line names the root and its components, and each later line is a
            // child path with its components. The paths sc/ef/g and sc/ef/z have no components
            // listed.
            Write("StreamingAssets/res/bundle/scene/city.assetbundle/city.prefab",
                "city SceneAssets SkyAssets PrefabLightmapData\nsc/ef/g\nsc/ef/z\nground MeshRenderer\nwall MeshRenderer\nhero MeshRenderer\nboss SkinnedMeshRenderer\ncam Camera AudioListener");
            // The level is set before the load, and the asserts below expect every scene and role
            // shader to be switched to its "_m" variant.
            SandyCore.renderLevel = SandyRoleEffectEnum.RenderLevel_M;
            SandyLuaIO.registerScene(SceneEnum.scene2, false);
            Texture2D funcTex = new Texture2D(2, 2), lightmap2 = new Texture2D(4, 4);
            ResTempData d = SandyUITools.createResData();
            // The url is the bundle's folder under the streaming assets, and assetId picks the
            // prefab within it.
            d.url = Path.Combine(Streaming, "res/bundle/scene/city.assetbundle");
            d.assetId = "city";
            d.scene = SceneEnum.scene2;
            GameObject city = null;
            // what the art would hold: the materials and the baked maps
            d.dataCallback = (o, rd) =>
            {
                city = (GameObject)o;
                city.transform.Find("ground").GetComponent<MeshRenderer>().sharedMaterial = Mat("sandy/SandySceneNormalShader", 1, funcTex);
                city.transform.Find("wall").GetComponent<MeshRenderer>().sharedMaterial = Mat("sandy/SandySceneShader", 0);
                city.transform.Find("hero").GetComponent<MeshRenderer>().sharedMaterial = Mat("sandy/SandyRoleShader", 0);
                city.transform.Find("boss").GetComponent<SkinnedMeshRenderer>().sharedMaterial = Mat("sandy/SandyRoleShader", 0);
                // Only the second lightmap set is filled, so setFuncTexLightMap(2) below has
                // exactly one map to hand out.
                city.GetComponent<PrefabLightmapData>().lightmapTexs2 = new[] { lightmap2 };
            };
            // The shader swap checked below applies to the materials that the callback assigned,
            // so the swap must come after the callback.
            SandyGameCache.createFromRes(d);
            // Fails here, rather than at a null reference later, if the load never calls back
            // within the limit.
            Assert.True(GameState.Until(() => city != null, 100));
            Host.Frame();

            Material ground = city.transform.Find("ground").GetComponent<MeshRenderer>().sharedMaterial;
            Material wall = city.transform.Find("wall").GetComponent<MeshRenderer>().sharedMaterial;
            Assert.Equal("sandy/SandySceneNormalShader_m", ground.shader.name);
            Assert.Equal("sandy/SandySceneShader_m", wall.shader.name);
            Assert.Equal("sandy/SandyRoleShader_m", city.transform.Find("hero").GetComponent<MeshRenderer>().sharedMaterial.shader.name);
            Assert.Equal("sandy/SandyRoleShader_m", city.transform.Find("boss").GetComponent<SkinnedMeshRenderer>().sharedMaterial.shader.name);
            // Of the two children that carry no components, g ends up inactive and z stays active.
            Assert.False(city.transform.Find("sc/ef/g").gameObject.activeSelf);
            Assert.True(city.transform.Find("sc/ef/z").gameObject.activeSelf);
            Assert.False(city.GetComponentInChildren<AudioListener>().enabled);
            Assert.NotNull(city.GetComponent<SkyAssets>());

            SceneAssets sa = city.GetComponent<SceneAssets>();
            // Index 2 reads lightmapTexs2. Ground had _FunctionID 1 and funcTex, and it now holds
            // lightmap2 with _FunctionID 2. The wall has _FunctionID 0 and keeps its value.
            sa.setFuncTexLightMap(2);
            Assert.Same(lightmap2, ground.GetTexture("_FuncTex"));
            Assert.Equal(2f, ground.GetFloat("_FunctionID"));
            Assert.Equal(0f, wall.GetFloat("_FunctionID"));

            // Fades _FuncLerpValue from 0 to 1 over one second, starting at 0 right away.
            sa.setFuncLerpValue(0f, 1f, 1f);
            Assert.Equal(0f, ground.GetFloat("_FuncLerpValue"));
            // 15 frames at 1/30 s is 0.5 s, half of the fade, so the value lands near 0.5. The
            // wall gets the same value even though it has no function.
            Host.Run(15);
            Assert.InRange(ground.GetFloat("_FuncLerpValue"), 0.45f, 0.55f);
            Assert.Equal(ground.GetFloat("_FuncLerpValue"), wall.GetFloat("_FuncLerpValue"));
            // 35 frames make about 1.17 s, past the 1 s fade. Ground's own funcTex and _FunctionID
            // 1 are back.
            Host.Run(20);
            Assert.Same(funcTex, ground.GetTexture("_FuncTex"));
            Assert.Equal(1f, ground.GetFloat("_FunctionID"));
        }

        [Fact]
        public void LightmapFadeGivesSceneMaterialsWithAFunctionTheirOwnTextureBackAtItsEnd()
        {
            Start();
            // Builds a scene by hand with no bundle. SceneAssets is added straight to its root,
            // and one frame runs before the calls.
            GameObject scene = new GameObject("forest");
            Texture2D funcTex = new Texture2D(2, 2), lightmap = new Texture2D(4, 4);
            scene.AddComponent<PrefabLightmapData>().lightmapTexs = new[] { lightmap };
            GameObject tree = new GameObject("tree");
            tree.transform.SetParent(scene.transform, false);
            Material leaves = Mat("sandy/SandySceneShader", 1, funcTex);
            tree.AddComponent<MeshRenderer>().sharedMaterial = leaves;
            SceneAssets sa = scene.AddComponent<SceneAssets>();
            Host.Frame();

            // Index 0 reads lightmapTexs, the first set. _FunctionID goes from 1 to 2 while the
            // fade runs.
            sa.setFuncTexLightMap(0);
            Assert.Same(lightmap, leaves.GetTexture("_FuncTex"));
            Assert.Equal(2f, leaves.GetFloat("_FunctionID"));
            sa.setFuncLerpValue(0f, 1f, 1f);
            Host.Run(40);                                       // past the fade's end
            Assert.Same(funcTex, leaves.GetTexture("_FuncTex"));
            Assert.Equal(1f, leaves.GetFloat("_FunctionID"));
        }

        /// <summary>
        /// Makes a child particle system at a world position with the given max count and rate.
        /// Each burst fires at time 0 with the count given.
        /// </summary>
        static ParticleSystem Ps(Transform parent, string name, Vector3 at, int max, float rate, params short[] bursts)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.transform.position = at;
            ParticleSystem ps = go.AddComponent<ParticleSystem>();
            ParticleSystem.MainModule main = ps.main;
            main.maxParticles = max;
            ParticleSystem.EmissionModule em = ps.emission;
            em.rateOverTime = rate;
            em.SetBursts(System.Array.ConvertAll(bursts, n => new ParticleSystem.Burst(0f, n)));
            return ps;
        }

        /// <summary>
        /// Reads back each burst's maxCount in order, so the cut counts can be compared as a short
        /// array.
        /// </summary>
        static short[] Bursts(ParticleSystem ps)
        {
            ParticleSystem.Burst[] b = new ParticleSystem.Burst[ps.emission.burstCount];
            ps.emission.GetBursts(b);
            return System.Array.ConvertAll(b, x => x.maxCount);
        }

        [Fact]
        public void ParticlesAreCulledOutOfViewAndCutByRenderLevel()
        {
            Start();
            Camera cam = new GameObject("battleCam").AddComponent<Camera>();
            GameObject scene = new GameObject("battle");
            // The camera sits at the origin looking along +z, so "near" at z=10 is in view and
            // "behind" at z=-10 is not.
            ParticleSystem near = Ps(scene.transform, "near", new Vector3(0, 0, 10), 50, 20f, 20, 30);
            ParticleSystem behind = Ps(scene.transform, "behind", new Vector3(0, 0, -10), 5, 5f, 40);
            SceneAssets sa = scene.AddComponent<SceneAssets>();
            sa.cullCamera = cam;
            sa.bEnableParticleSystemCulling = true;
            // With culling on, one frame is enough to deactivate the system outside the camera's
            // view.
            Host.Frame();
            Assert.True(near.gameObject.activeSelf);
            Assert.False(behind.gameObject.activeSelf);

            SandyCore.renderLevel = SandyRoleEffectEnum.RenderLevel_M;
            // Turned back on so that meauseParticleSystem cuts it as well.
            behind.gameObject.SetActive(true);
            sa.meauseParticleSystem();
            Assert.Equal(15, near.main.maxParticles);            // capped at 30, then halved
            // The rate drops from 20 to 12.
            Assert.Equal(12f, near.emission.rateOverTime.constant);
            // The bursts are halved, 20 to 10 and 30 to 15.
            Assert.Equal(new short[] { 10, 15 }, Bursts(near));
            Assert.Equal(5, behind.main.maxParticles);           // under 10: left alone
            Assert.Equal(5f, behind.emission.rateOverTime.constant);
            // The burst is still halved, 40 to 20, though its max and rate of 5 are kept.
            Assert.Equal(new short[] { 20 }, Bursts(behind));
        }

        [Fact]
        public void SharedTexturesAndConfigTextsAreFoundByName()
        {
            Start();
            GameObject shared = new GameObject("sharedAssets");
            SharedAssets sa = shared.AddComponent<SharedAssets>();
            Texture2D bg = new Texture2D(2, 2);
            sa.img_paths = new[] { "ui/loginui/bg.jpg" };
            sa.textures = new Texture[] { bg };
            // Before parser runs, no lookup finds anything.
            Assert.Null(sa.getTexture("res/ui/loginui/bg.jpg"));
            sa.parser();
            // The key is the stored path with "res/" in front.
            Assert.Same(bg, sa.getTexture("res/ui/loginui/bg.jpg"));

            ConfigCache cfg = shared.AddComponent<ConfigCache>();
            TextAsset items = new TextAsset("<items/>");
            items.name = "item";
            // Stored under "config/item", but once parser has run it is found by the asset's own
            // name, "item".
            cfg.setTextAsset("config/item", items);
            cfg.parser();
            Assert.Same(items, cfg.getTextAsset("item"));
            // The path it was stored under no longer finds it.
            Assert.Null(cfg.getTextAsset("config/item"));
        }
    }
}
