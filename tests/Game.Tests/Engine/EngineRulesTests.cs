using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests.Engine
{
    // Rules of the engine stand-in, seen through first-commit scripts.
    public class EngineRulesTests
    {
        class Solo : Singleton<Solo> { }

        class Probe : HEffectBase
        {
            public readonly List<string> calls = new List<string>();
            protected override void Start() { calls.Add("Start"); }
            protected override void _Run(float runTime, float frameTime) { calls.Add("Run"); }
        }

        [Fact]
        public void DestroyedObject_EqualsNullAfterTheFrame()
        {
            Host.Reset();
            var go = new GameObject("city");
            var trans = go.AddComponent<CityTrans>();

            Object.Destroy(go);
            Assert.True(trans != null);               // Destroy waits for the end of the frame
            Host.Frame();
            Assert.True(go == null);
            Assert.True(trans == null);
            Assert.False(trans);
            Assert.Null(GameObject.Find("city"));
        }

        [Fact]
        public void Singleton_SecondInstanceDestroysItself()
        {
            Host.Reset();
            var first = new GameObject("a").AddComponent<Solo>();
            var second = new GameObject("b").AddComponent<Solo>();
            Host.Frame();
            Assert.Same(first, Solo.Instance);
            Assert.True(second == null);
            Assert.Null(GameObject.Find("b").GetComponent<Solo>());
        }

        [Fact]
        public void Instantiate_CopiesTreeAndPointsInnerReferencesAtTheCopies()
        {
            Host.Reset();
            var root = new GameObject("city");
            var trans = root.AddComponent<CityTrans>();
            trans.target = "gate";
            trans.camPos = new Vector3(1, 2, 3);
            var fx = new GameObject("fx");
            fx.transform.SetParent(root.transform, false);
            fx.SetActive(false);
            var play = root.AddComponent<testPlay>();
            play.time = 0.2f;
            play.effectObj = fx;

            var copy = Object.Instantiate(root);
            Assert.Equal("city(Clone)", copy.name);
            Assert.Equal("gate", copy.GetComponent<CityTrans>().target);
            Assert.Equal(new Vector3(1, 2, 3), copy.GetComponent<CityTrans>().camPos);
            var copyFx = copy.transform.Find("fx").gameObject;
            Assert.NotSame(fx, copyFx);
            Assert.Same(copyFx, copy.GetComponent<testPlay>().effectObj);

            Host.Run(10);                             // each testPlay shows its own effect
            Assert.True(fx.activeSelf);
            Assert.True(copyFx.activeSelf);
        }

        [Fact]
        public void Messages_AwakeOnActivationStartBeforeFirstUpdate_NoUpdateWhileInactive()
        {
            Host.Reset();
            var go = new GameObject("fx");
            go.SetActive(false);
            var probe = go.AddComponent<Probe>();
            Host.Run(3);
            Assert.Empty(probe.calls);                // nothing runs on an inactive object

            go.SetActive(true);
            Host.Run(2);
            Assert.Equal(new[] { "Start", "Run", "Run" }, probe.calls);
        }
    }
}
