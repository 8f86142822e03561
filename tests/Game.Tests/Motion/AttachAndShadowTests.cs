/*
 * Times HAttachPrefab's spawning, pausing and reuse, and checks which shadow shader
 * SandyShadowComp sets at each render level. The spawn test counts the children of the attach
 * object against its delay and repeat settings, then hides the object and reuses it. The pause
 * test reads the trail time and animator speed on a nested attach. The shadow test switches the
 * static SandyCore.renderLevel, calls resetShader after each change, and restores the level in
 * finally.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Motion.MotionScene;

namespace Game.Tests.Motion
{
    // HAttachPrefab spawning and SandyShadowComp's shadow material.
    public class AttachAndShadowTests
    {
        [Fact]
        public void HAttachPrefab_SpawnsAfterItsDelayThenRepeatsAndCleansUpOnHide()
        {
            Begin();
            var prefab = new GameObject("spark");
            prefab.SetActive(false);
            var fx = new GameObject("fx");
            var attach = fx.AddComponent<HAttachPrefab>();
            attach.prefab = prefab;
            attach.delay = 0.2f;
            attach.repeatCount = 2;
            attach.repeatTime = 0.3f;
            attach.startPosition = new Vector3(1, 0, 0);
            // With delay 0.2, repeatCount 2 and repeatTime 0.3, spawns fall at 0.2, 0.5 and 0.8 s.
            // The checks at 0.15, 0.25, 0.55, 0.85 and 1.85 s sit between these times and read
            // counts of 0, 1, 2, 3 and 3.
            attach.startRotation = new Vector3(0, 90, 0);

            Seconds(0.15f);
            Assert.Equal(0, fx.transform.childCount);
            Seconds(0.1f);
            Assert.Equal(1, fx.transform.childCount);
            // Each spawn becomes a child of fx, placed at startPosition and startRotation relative
            // to fx.
            Transform first = fx.transform.GetChild(0);
            Assert.Equal(new Vector3(1, 0, 0), first.localPosition);
            Near(90f, first.localEulerAngles.y, 0.01f);
            Seconds(0.3f);
            Assert.Equal(2, fx.transform.childCount);
            Seconds(0.3f);
            Assert.Equal(3, fx.transform.childCount);   // repeatCount 2: three in all
            Seconds(1f);
            Assert.Equal(3, fx.transform.childCount);

            fx.SetActive(false);                         // hidden: its spawns go
            Host.Run(1, Dt);
            Assert.Equal(0, fx.transform.childCount);
            attach.Restore();                            // reused: the same timing again
            fx.SetActive(true);
            Seconds(0.25f);
            // 0.25 s after the reuse passes the 0.2 s delay again, so there is one child, as in
            // the first round.
            Assert.Equal(1, fx.transform.childCount);
        }

        [Fact]
        public void HAttachPrefab_ResumeGivesTheTrailsOfANestedAttachTheirOwnTime()
        {
            Begin();
            var fx = new GameObject("fx");
            var attach = fx.AddComponent<HAttachPrefab>();
            attach.delay = 10f;
            var inner = new GameObject("inner");
            inner.transform.SetParent(fx.transform, false);
            // A delay of 10 s keeps both attaches from spawning during the test.
            inner.AddComponent<HAttachPrefab>().delay = 10f;
            TrailRenderer trail = inner.AddComponent<TrailRenderer>();
            trail.time = 2f;
            Animator animator = inner.AddComponent<Animator>();

            // Pause sets the nested trail's time to float.MaxValue, and Resume writes back the 2 s
            // it had.
            attach.Pause();
            Assert.Equal(float.MaxValue, trail.time);
            attach.Resume();
            Assert.Equal(2f, trail.time);

            attach.Pause();
            fx.SetActive(false);                         // hidden while paused: the saved times go
            fx.SetActive(true);
            // When the hide comes between Pause and Resume, the check is that the animator's speed
            // ends at 1.
            attach.Resume();
            Assert.Equal(1f, animator.speed);
        }

        [Fact]
        public void SandyShadowComp_PicksTheShadowShaderOfTheRenderLevelAndFeedsTheLightCamera()
        {
            Begin();
            // renderLevel is static, so the previous value is kept and restored in finally.
            int level = SandyCore.renderLevel;
            try
            {
                SandyCore.renderLevel = SandyRoleEffectEnum.RenderLevel_H;
                var light = new GameObject("lightCamera");
                light.AddComponent<Camera>();
                var floor = new GameObject("floor");
                Material floorMat = new Material(Shader.Find("sandy/SandyReceiveShadow"));
                floor.AddComponent<MeshRenderer>().sharedMaterial = floorMat;
                floor.AddComponent<SandyShadowComp>();
                var wall = new GameObject("wall");
                Material wallMat = new Material(Shader.Find("Legacy/Diffuse"));
                wall.AddComponent<MeshRenderer>().sharedMaterial = wallMat;
                // isAlphaBlend makes the wall take the AlphaBlend scene shadow shader in place of
                // its Legacy/Diffuse one.
                wall.AddComponent<SandyShadowComp>().isAlphaBlend = true;
                Host.Run(1, Dt);

                Assert.Equal("sandy/SandyReceiveShadow", floorMat.shader.name);
                Assert.Equal("sandy/SandySceneShadowShaderAlphaBlend", wallMat.shader.name);
                Assert.Equal(1f, floorMat.GetFloat("_ShadowEnable"));

                // At level L both materials get the _l variant and the floor object is
                // deactivated. Level M gives _m and makes the floor active again.
                SandyCore.renderLevel = SandyRoleEffectEnum.RenderLevel_L;
                floor.GetComponent<SandyShadowComp>().resetShader();
                wall.GetComponent<SandyShadowComp>().resetShader();
                Assert.Equal("sandy/SandyReceiveShadow_l", floorMat.shader.name);
                Assert.False(floor.activeSelf);           // low level: no receiving floor
                Assert.Equal("sandy/SandySceneShadowShaderAlphaBlend_l", wallMat.shader.name);
                SandyCore.renderLevel = SandyRoleEffectEnum.RenderLevel_M;
                floor.GetComponent<SandyShadowComp>().resetShader();
                Assert.Equal("sandy/SandyReceiveShadow_m", floorMat.shader.name);
                Assert.True(floor.activeSelf);

                light.SetActive(false);                    // no live light camera: shadows off
                // With the lightCamera object inactive, resetShadowParam sets _ShadowEnable to 0
                // on the wall.
                wall.GetComponent<SandyShadowComp>().resetShadowParam();
                Assert.Equal(0f, wallMat.GetFloat("_ShadowEnable"));
            }
            finally
            {
                SandyCore.renderLevel = level;
            }
        }
    }
}
