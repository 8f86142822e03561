/*
 * Builds small scenes for the timed effect scripts and advances the host's frame loop by counted
 * frames, then checks visibility, rotation or texture offset. Each test calls Host.Reset first, so
 * no frame count or object carries over from another test. The frame counts read as time at 30
 * frames per second: 12 frames are 0.4 s and 30 frames one second.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests.Engine
{
    // Timed effect scripts (Delay, testPlay, HEffect*, ScrollUV) under the host's frame loop.
    public class TimedEffectTests
    {
        [Fact]
        public void Delay_ShowsItsObjectAgainAfterDelayTime()
        {
            Host.Reset();
            var go = new GameObject("fx");
            go.SetActive(false);
            // The object starts inactive so that delayTime is set before Awake runs, which happens
            // on SetActive(true).
            go.AddComponent<Delay>().delayTime = 0.5f;

            go.SetActive(true);            // Awake: hides the object and invokes DelayFunc
            Assert.False(go.activeSelf);
            Host.Run(12);                  // 0.4 s
            Assert.False(go.activeSelf);
            // 18 frames in all, 0.6 s, which is past the 0.5 s delay.
            Host.Run(6);                   // 0.6 s
            Assert.True(go.activeSelf);
        }

        [Fact]
        public void TestPlay_ShowsEffectObjectAfterItsWait()
        {
            Host.Reset();
            var root = new GameObject("model");
            var fx = new GameObject("fx");
            fx.transform.SetParent(root.transform, false);
            fx.SetActive(false);
            var play = root.AddComponent<testPlay>();
            play.time = 0.5f;
            play.effectObj = fx;

            // 0.4 s is still short of the 0.5 s wait, so the effect object must stay hidden.
            Host.Run(12);
            Assert.False(fx.activeSelf);
            Host.Run(6);
            Assert.True(fx.activeSelf);
        }

        [Fact]
        public void HEffectRotation_TurnsForItsDurationThenDeactivates()
        {
            Host.Reset();
            var go = new GameObject("spin");
            var rot = go.AddComponent<HEffectRotation>();
            rot.duration = 1f;
            rot.valueScale = new Vector3(0, 90, 0);
            // A curve of constant 1 makes the turn rate equal valueScale, 90 degrees per second
            // about y.
            rot.curve = AnimationCurve.Linear(0, 1, 1, 1);

            Host.Run(15);                  // 0.5 s at 90 degrees per second
            Assert.InRange(go.transform.localEulerAngles.y, 44f, 46f);
            Assert.True(go.activeSelf);
            // 35 frames in all, about 1.17 s, which is past the 1 s duration.
            Host.Run(20);
            Assert.False(go.activeSelf);
        }

        [Fact]
        public void ScrollUV_ScrollsItsMaterialOnlyWhileEnabled()
        {
            Host.Reset();
            var go = new GameObject("sky");
            go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Unlit/Texture"));
            var scroll = go.AddComponent<ScrollUV>();
            scroll.speed = 0.3f;

            Host.Run(30);                  // one second
            var mat = go.GetComponent<Renderer>().material;
            // 0.3 per second over one second gives an offset of 0.3; the range allows for
            // frame-time rounding.
            Assert.InRange(mat.mainTextureOffset.y, 0.29f, 0.31f);

            scroll.enabled = false;        // a disabled behaviour gets no Update
            Host.Run(30);
            // The offset is unchanged after 30 more frames, because the disabled script did not
            // move it.
            Assert.InRange(mat.mainTextureOffset.y, 0.29f, 0.31f);
        }
    }
}
