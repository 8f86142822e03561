using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Motion
{
    // The DOTween stand-in, run by the host's frame loop.
    public class DOTweenTests
    {
        const float Dt = 0.05f;

        static DOTweenAnimation Anim(GameObject go, Component target, DOTweenAnimationType type, float duration)
        {
            DOTweenAnimation a = go.AddComponent<DOTweenAnimation>();
            a.target = target;
            a.animationType = type;
            a.duration = duration;
            a.easeType = Ease.Linear;
            // As set up in the editor: the component builds its tween at Start.
            a.isValid = true;
            return a;
        }

        static void Near(float expected, float actual, float tolerance = 0.001f)
        {
            Assert.InRange(actual, expected - tolerance, expected + tolerance);
        }

        [Fact]
        public void AnimationMovesTargetInItsDurationAndCallsCompletion()
        {
            Host.Reset();
            var go = new GameObject("mover");
            DOTweenAnimation a = Anim(go, go.transform, DOTweenAnimationType.Move, 1f);
            a.endValueV3 = new Vector3(10, 0, 0);
            int completed = 0;
            a.hasOnComplete = true;
            a.onComplete.AddListener(() => completed++);

            Host.RunUntil(() => go.transform.position.x > 0, 10, Dt);
            float start = Time.time;
            Host.RunUntil(() => Time.time - start >= 0.5f - 0.001f, 100, Dt);
            Near(5.5f, go.transform.position.x, 0.6f);
            Assert.Equal(0, completed);

            Assert.True(Host.RunUntil(() => completed > 0, 100, Dt));
            Assert.Equal(new Vector3(10, 0, 0), go.transform.position);
            Near(1f, Time.time - start, 0.1f);
            Assert.Null(a.tween);
            Host.Run(5, Dt);
            Assert.Equal(1, completed);
        }

        [Fact]
        public void AnimationRotatesScalesAndFades()
        {
            Host.Reset();
            var go = new GameObject("r");
            Anim(go, go.transform, DOTweenAnimationType.LocalRotate, 0.5f).endValueV3 = new Vector3(0, 0, 90);
            var go2 = new GameObject("s");
            DOTweenAnimation scale = Anim(go2, go2.transform, DOTweenAnimationType.Scale, 0.5f);
            scale.optionalBool0 = true;
            scale.endValueFloat = 2;
            var canvas = new GameObject("canvas", typeof(RectTransform));
            var imgGo = new GameObject("img", typeof(RectTransform));
            imgGo.transform.SetParent(canvas.transform, false);
            Image img = imgGo.AddComponent<Image>();
            Anim(imgGo, img, DOTweenAnimationType.Fade, 0.5f).endValueFloat = 0;

            Host.Run(20, Dt);
            Near(90, go.transform.localEulerAngles.z, 0.01f);
            Assert.Equal(new Vector3(2, 2, 2), go2.transform.localScale);
            Near(0, img.color.a);
            Near(1, img.color.r);
        }

        [Fact]
        public void AnimationEaseDelayAndYoyoLoops()
        {
            Host.Reset();
            var go = new GameObject("yoyo");
            DOTweenAnimation a = Anim(go, go.transform, DOTweenAnimationType.LocalMove, 1f);
            a.endValueV3 = new Vector3(0, 4, 0);
            a.easeType = Ease.InQuad;
            a.delay = 0.5f;
            a.loops = 2;
            a.loopType = LoopType.Yoyo;
            int steps = 0;
            a.hasOnStepComplete = true;
            a.onStepComplete.AddListener(() => steps++);
            Host.Frame(Dt);
            Tween t = a.tween;
            Assert.NotNull(t);
            Assert.Equal(2f, t.Duration());

            Host.Run(8, Dt);
            Assert.Equal(0f, go.transform.localPosition.y);
            // 0.5 s into the first loop: InQuad gives a quarter of the way; the Yoyo loop runs it back.
            t.Goto(0.5f);
            Near(1f, go.transform.localPosition.y);
            t.Goto(1.5f);
            Near(1f, go.transform.localPosition.y);
            t.Goto(1.75f);
            Near(0.25f, go.transform.localPosition.y);
            t.Goto(0.5f, true);
            Assert.True(Host.RunUntil(() => !t.IsActive(), 100, Dt));
            Assert.Equal(0f, go.transform.localPosition.y);
            Assert.Equal(2, steps);
        }

        [Fact]
        public void SequenceRunsAppendedInsertedAndJoinedTweensInOrder()
        {
            Host.Reset();
            float a = 0, b = 0, c = 0, d = 0;
            var log = new List<string>();
            Sequence s = DOTween.Sequence();
            s.Append(DOTween.To(() => a, x => a = x, 1, 1).SetEase(Ease.Linear).OnComplete(() => log.Add("a")));
            s.Join(DOTween.To(() => b, x => b = x, 1, 1).SetEase(Ease.Linear).OnComplete(() => log.Add("b")));
            s.AppendInterval(0.5f);
            s.AppendCallback(() => log.Add("callback"));
            s.Append(DOTween.To(() => c, x => c = x, 1, 1).SetEase(Ease.Linear).OnComplete(() => log.Add("c")));
            s.Insert(0, DOTween.To(() => d, x => d = x, 1, 0.25f).OnComplete(() => log.Add("d")));
            s.PrependCallback(() => log.Add("first"));
            s.OnComplete(() => log.Add("done"));
            Assert.Equal(2.5f, s.Duration());

            Host.Run(10, Dt);
            Near(s.Elapsed(), a, 0.0001f);
            Assert.InRange(a, 0.4f, 0.6f);
            Assert.Equal(a, b);
            Assert.Equal(1f, d);
            Assert.Equal(0f, c);
            Assert.Equal(new[] { "first", "d" }, log);

            Assert.True(Host.RunUntil(() => log.Contains("callback"), 100, Dt));
            Assert.Equal(1f, a);
            Assert.InRange(s.Elapsed(), 1.5f, 1.5f + Dt + 0.001f);
            Assert.InRange(c, 0, 0.1f);
            Assert.True(Host.RunUntil(() => !s.IsActive(), 100, Dt));
            Assert.Equal(1f, c);
            Assert.Equal(new[] { "first", "d", "a", "b", "callback", "c", "done" }, log);
        }

        [Fact]
        public void SequencePrependShiftsAndRestartLoopsReplay()
        {
            Host.Reset();
            var go = new GameObject("q");
            Sequence s = DOTween.Sequence().SetLoops(2, LoopType.Restart);
            s.Append(go.transform.DOLocalMoveX(2, 0.5f).SetEase(Ease.Linear));
            s.Prepend(go.transform.DOScale(3, 0.5f).SetEase(Ease.Linear));
            int loops = 0;
            s.OnStepComplete(() => loops++);
            Assert.Equal(2f, s.Duration());

            s.Goto(0.5f);
            Assert.Equal(new Vector3(3, 3, 3), go.transform.localScale);
            Assert.Equal(0f, go.transform.localPosition.x);
            s.Goto(1.25f);
            Near(2, go.transform.localScale.x);
            Assert.Equal(0f, go.transform.localPosition.x);
            s.Play();
            Assert.True(Host.RunUntil(() => !s.IsActive(), 100, Dt));
            Assert.Equal(2f, go.transform.localPosition.x);
            Assert.Equal(new Vector3(3, 3, 3), go.transform.localScale);
            Assert.Equal(1, loops);
        }

        [Fact]
        public void KillStopsTheTweenWhereItIs()
        {
            Host.Reset();
            var go = new GameObject("k");
            bool completed = false, killed = false;
            Tweener t = go.transform.DOMove(new Vector3(0, 0, 10), 1).SetEase(Ease.Linear)
                .OnComplete(() => completed = true).OnKill(() => killed = true);
            Host.Run(10, Dt);
            float z = go.transform.position.z;
            Assert.InRange(z, 3, 7);
            Assert.Equal(1, DOTween.TotalPlayingTweens());
            Assert.Equal(1, DOTween.Kill(go.transform));
            Assert.True(killed);
            Assert.False(t.IsActive());
            Host.Run(30, Dt);
            Assert.Equal(z, go.transform.position.z);
            Assert.False(completed);
            Assert.Equal(0, DOTween.TotalPlayingTweens());
        }

        [Fact]
        public void UnscaledTweensIgnoreTimeScale()
        {
            Host.Reset();
            float scaled = 0, unscaled = 0;
            DOTween.To(() => scaled, x => scaled = x, 1, 0.5f);
            DOTween.To(() => unscaled, x => unscaled = x, 1, 0.5f).SetUpdate(true);
            Time.timeScale = 0;
            try
            {
                Host.Run(20, Dt);
                Assert.Equal(0f, scaled);
                Assert.Equal(1f, unscaled);
            }
            finally
            {
                Time.timeScale = 1;
            }
        }

        [Fact]
        public void PauseBackwardsAndRestartFromTheComponent()
        {
            Host.Reset();
            var go = new GameObject("c");
            DOTweenAnimation a = go.AddComponent<DOTweenAnimation>();
            a.target = go.transform;
            a.animationType = DOTweenAnimationType.Move;
            a.endValueV3 = new Vector3(1, 0, 0);
            a.duration = 0.5f;
            a.easeType = Ease.Linear;
            a.autoKill = false;
            a.autoPlay = false;
            a.CreateTween();
            Host.Run(5, Dt);
            Assert.Equal(0f, go.transform.position.x);

            a.DOPlay();
            Host.Run(20, Dt);
            Assert.Equal(1f, go.transform.position.x);
            Assert.True(a.tween.IsComplete());
            a.DOPlayBackwards();
            Host.Run(20, Dt);
            Assert.Equal(0f, go.transform.position.x);
            a.DORestart();
            Host.Run(3, Dt);
            a.DOPause();
            float x = go.transform.position.x;
            Assert.InRange(x, 0.1f, 0.5f);
            Host.Run(5, Dt);
            Assert.Equal(x, go.transform.position.x);
            a.DOComplete();
            Assert.Equal(1f, go.transform.position.x);
            Assert.Single(a.GetTweens());
            a.DOKill();
            Assert.Null(a.tween);
            Assert.Empty(a.GetTweens());
        }

        [Fact]
        public void UseFromStartsAtTheFromValueAndUseRestartRebuilds()
        {
            Host.Reset();
            var go = new GameObject("f");
            go.transform.localScale = new Vector3(5, 5, 5);
            DOTweenAnimation a = go.AddComponent<DOTweenAnimation>();
            a.target = go.transform;
            a.animationType = DOTweenAnimationType.Scale;
            a.endValueV3 = new Vector3(2, 2, 2);
            a.fromVect3 = new Vector3(1, 1, 1);
            a.IsUseFrom = true;
            a.useRestart = true;
            a.duration = 0.5f;
            a.easeType = Ease.Linear;
            a.CreateTween();
            Assert.Equal(new Vector3(5, 5, 5), a.defVect3);
            Host.Frame(Dt);
            Host.Frame(Dt);
            Assert.InRange(go.transform.localScale.x, 1f, 1.3f);
            Host.Run(20, Dt);
            Assert.Equal(new Vector3(2, 2, 2), go.transform.localScale);
            Assert.Null(a.tween);

            a.DORestart();
            Assert.NotNull(a.tween);
            Host.Run(20, Dt);
            Assert.Equal(new Vector3(2, 2, 2), go.transform.localScale);
        }

        [Fact]
        public void RotateFastTakesTheShortWayAndBeyond360TurnsFully()
        {
            Host.Reset();
            var go = new GameObject("rot");
            go.transform.DORotate(new Vector3(0, 0, 350), 1).SetEase(Ease.Linear).Goto(0.5f);
            Near(355, go.transform.eulerAngles.z, 0.01f);
            var go2 = new GameObject("rot2");
            go2.transform.DORotate(new Vector3(0, 0, 350), 1, RotateMode.FastBeyond360).SetEase(Ease.Linear).Goto(0.5f);
            Near(175, go2.transform.eulerAngles.z, 0.01f);
            var go3 = new GameObject("rot3");
            go3.transform.DOLocalRotate(new Vector3(0, 0, 270), 1).SetEase(Ease.Linear).SetOptions(false).Goto(0.5f);
            Near(135, go3.transform.localEulerAngles.z, 0.01f);
        }

        [Fact]
        public void PunchShakeTextAndPath()
        {
            Host.Reset();
            var go = new GameObject("p");
            go.transform.localPosition = new Vector3(1, 2, 3);
            Tweener punch = go.transform.DOPunchPosition(new Vector3(0, 5, 0), 1, 5, 1);
            Tweener shake = go.transform.DOShakeScale(1, 0.5f);
            Host.Run(5, Dt);
            Assert.NotEqual(new Vector3(1, 2, 3), go.transform.localPosition);
            Host.Run(30, Dt);
            Assert.Equal(new Vector3(1, 2, 3), go.transform.localPosition);
            Assert.Equal(new Vector3(1, 1, 1), go.transform.localScale);

            var textGo = new GameObject("t", typeof(RectTransform));
            Text text = textGo.AddComponent<Text>();
            text.text = "";
            Tweener typing = text.DOText("ab<color=#ff0000>cd</color>", 1, true).SetEase(Ease.Linear);
            typing.Goto(0.75f);
            Assert.Equal("ab<color=#ff0000>c</color>", text.text);
            typing.Goto(1);
            Assert.Equal("ab<color=#ff0000>cd</color>", text.text);

            var mover = new GameObject("path");
            int waypoints = 0;
            mover.transform.DOPath(new[] { new Vector3(10, 0, 0), new Vector3(10, 10, 0) }, 2, PathType.Linear)
                .SetEase(Ease.Linear).OnWaypointChange(i => waypoints = i).Goto(1, true);
            Assert.Equal(new Vector3(10, 0, 0), mover.transform.position);
            Host.Run(40, Dt);
            Assert.Equal(new Vector3(10, 10, 0), mover.transform.position);
            Assert.Equal(2, waypoints);
        }
    }
}
