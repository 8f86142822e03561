/*
 * Checks the SandyTween* wrappers, SandyImage fill and shake, SandyProgressBar and the TweenWidth
 * and TweenTextNumber Begin helpers. Each is played on fresh objects after Begin, and the target
 * is sampled as frames run. Time moves in Dt = 0.05 s steps through Seconds, or by frame count
 * through Host.Run. Mid-way checks therefore allow about one frame of movement, while end checks
 * expect exact target values. Completion counts are read again after extra time to show an event
 * fires once.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.Motion.MotionScene;

namespace Game.Tests.Motion
{
    // The SandyTween* wrappers that Lua and the components drive, over the UITweener components they
    // put on their target, measured on the target frame by frame.
    public class TweenTests
    {
        /// <summary>
        /// Timeline: the 0.2 s delay covers the check at 0.15 s. At 0.7 s the move is 0.5 s in; one
        /// frame of (100, 50) per second is (5, 2.5), about 5.6 in distance, inside the 6 allowed.
        /// At 1.3 s it is past its end at 1.2 s.
        /// </summary>
        [Fact]
        public void Move_WaitsItsDelayMovesOverItsDurationAndCompletesOnce()
        {
            Begin();
            var go = new GameObject("panel");
            var tw = new SandyTweenMove(go, 1f);
            tw.fromPos = Vector3.zero;
            tw.toPos = new Vector3(100, 50, 0);
            tw.delay = 0.2f;
            int done = 0;
            tw.addEventListener(SandyEventEnum.onCompleteEvent, e => done++);

            tw.play();
            Assert.True(tw.isRunning());
            Seconds(0.15f);
            Assert.Equal(Vector3.zero, go.transform.localPosition);
            Seconds(0.55f);                    // 0.5 s into the move
            Near(new Vector3(50, 25, 0), go.transform.localPosition, 6f);   // within a frame
            Assert.Equal(0, done);
            Seconds(0.6f);
            Assert.Equal(new Vector3(100, 50, 0), go.transform.localPosition);
            Assert.Equal(1, done);
            Assert.False(tw.isRunning());
            // The wrapper drives a TweenPosition on the target, which is left disabled once
            // finished.
            Assert.False(go.GetComponent<TweenPosition>().enabled);
            Seconds(0.5f);
            Assert.Equal(1, done);
        }

        /// <summary>
        /// One frame moves scale by 0.05 per axis (about 0.087 in distance, under 0.1) and the
        /// angle by 4.5 degrees, hence the 4.6 allowed. After resume, 0.25 s more gives 1.75, and a
        /// further 0.4 s passes the 1 s end, so exact values are expected.
        /// </summary>
        [Fact]
        public void ScaleAndRotation_PauseHoldsResumeGoesOnFromThere()
        {
            Begin();
            var go = new GameObject("icon");
            var scale = new SandyTweenScale(go, 1f);
            scale.fromPos = Vector3.one;
            scale.toPos = new Vector3(2, 2, 2);
            var rot = new SandyTweenRotation(go, 1f);
            rot.fromPos = Vector3.zero;
            rot.toPos = new Vector3(0, 0, 90);
            scale.play();
            rot.play();

            Seconds(0.5f);
            Near(new Vector3(1.5f, 1.5f, 1.5f), go.transform.localScale, 0.1f);   // within a frame
            Near(45f, go.transform.localEulerAngles.z, 4.6f);
            scale.pause();
            rot.pause();
            Vector3 held = go.transform.localScale;
            float heldZ = go.transform.localEulerAngles.z;
            Seconds(1f);
            Assert.Equal(held, go.transform.localScale);
            Assert.Equal(heldZ, go.transform.localEulerAngles.z);

            scale.resume();
            rot.resume();
            Seconds(0.25f);
            Near(new Vector3(1.75f, 1.75f, 1.75f), go.transform.localScale, 0.1f);
            Seconds(0.4f);
            Assert.Equal(new Vector3(2, 2, 2), go.transform.localScale);
            Near(90f, go.transform.localEulerAngles.z, 0.01f);
        }

        /// <summary>
        /// Both run 0.5 s from x = 0 to x = 10, so one frame is 1 unit. At 0.75 s the repeating one
        /// has restarted and is 0.25 s in, at x near 5; the back-and-forth one is 0.25 s into its
        /// way back. At 1.05 s the back-and-forth one has finished twice. rep has also finished at
        /// 0.5 s and 1.0 s, which is why repDone is 2 after the stop.
        /// </summary>
        [Fact]
        public void RepeatReplaysAndReverseOnFinishGoesBackAndForth()
        {
            Begin();
            var go = new GameObject("a");
            var rep = new SandyTweenMove(go, 0.5f);
            rep.toPos = new Vector3(10, 0, 0);
            rep.repeatBool = true;
            int repDone = 0;
            rep.addEventListener(SandyEventEnum.onCompleteEvent, e => repDone++);
            var go2 = new GameObject("b");
            var pingpong = new SandyTweenMove(go2, 0.5f);
            pingpong.toPos = new Vector3(10, 0, 0);
            pingpong.repeatTeverseBool = true;
            int ppDone = 0;
            pingpong.addEventListener(SandyEventEnum.onCompleteEvent, e => ppDone++);
            rep.play();
            pingpong.play();

            Seconds(0.75f);
            Assert.Equal(1, repDone);
            Near(5f, go.transform.localPosition.x, 0.6f);       // started over from 0
            Assert.Equal(1, ppDone);
            Near(5f, go2.transform.localPosition.x, 0.6f);      // on its way back from 10
            Assert.True(pingpong.reverseBool);
            Seconds(0.3f);
            Assert.Equal(2, ppDone);
            Near(0f, go2.transform.localPosition.x, 1f);
            Assert.True(rep.isRunning());

            rep.stop();                                         // stop: no more finishes, stays put
            float x = go.transform.localPosition.x;
            Seconds(1f);
            Assert.Equal(2, repDone);
            Assert.Equal(x, go.transform.localPosition.x);
        }

        /// <summary>
        /// Alpha and height take their value from the x of fromPos and toPos, driving the image
        /// alpha and the RectTransform height. The bezier is quadratic: at t = 0.5, 0.25 x (0,0) +
        /// 0.5 x (50,100) + 0.25 x (100,0) = (50, 50). Play also shows the inactive flyer at once.
        /// </summary>
        [Fact]
        public void AlphaHeightAndBezier_DriveTheirTweenerOnTheTarget()
        {
            Begin();
            var go = new GameObject("fade", typeof(RectTransform));
            Image img = go.AddComponent<Image>();
            var alpha = new SandyTweenAlpha(go, 1f);
            alpha.fromPos = new Vector3(1, 0, 0);
            alpha.toPos = Vector3.zero;
            var height = new SandyTweenHeight(go, 1f);
            height.fromPos = new Vector3(100, 0, 0);
            height.toPos = new Vector3(300, 0, 0);
            var flyer = new GameObject("coin");
            flyer.SetActive(false);
            var bezier = new SandyTweenBezier2D(flyer, 1f);
            bezier.fromPos = Vector3.zero;
            bezier.ctrlPos = new Vector3(50, 100, 0);
            bezier.toPos = new Vector3(100, 0, 0);
            int done = 0;
            bezier.addEventListener(SandyEventEnum.onCompleteEvent, e => done++);
            alpha.play();
            height.play();
            bezier.play();
            Assert.True(flyer.activeSelf);

            Seconds(0.5f);
            Near(0.5f, img.color.a, 0.05f);
            Near(200f, ((RectTransform)go.transform).sizeDelta.y, 8f);
            Near(new Vector3(50, 50, 0), flyer.transform.localPosition, 3f);
            Seconds(0.6f);
            Assert.Equal(0f, img.color.a);
            Assert.Equal(300f, ((RectTransform)go.transform).sizeDelta.y);
            Assert.Equal(new Vector3(100, 0, 0), flyer.transform.localPosition);
            Assert.Equal(1, done);
        }

        /// <summary>
        /// The Image is set to Filled, the type whose display follows fillAmount. Half a second in,
        /// the fill is near 0.5; by 1.1 s it is exactly 1 and onFillAmountEndEvent has fired once.
        /// </summary>
        [Fact]
        public void ImageFill_SandyImagePlayFillAmountFillsAndSaysWhenFull()
        {
            Begin();
            var go = new GameObject("bar", typeof(RectTransform));
            Image img = go.AddComponent<Image>();
            img.type = Image.Type.Filled;
            SandyImage si = go.AddComponent<SandyImage>();
            int full = 0;
            si.addEventListener(SandyEventEnum.onFillAmountEndEvent, e => full++);

            si.playFillAmount(0f, 1f, 1f);
            Seconds(0.5f);
            Near(0.5f, img.fillAmount, 0.05f);
            Assert.Equal(0, full);
            Seconds(0.6f);
            Assert.Equal(1f, img.fillAmount);
            Assert.Equal(1, full);
        }

        /// <summary>
        /// Each of 8 frames (0.4 s of the 0.5 s shake) keeps the offset within 5 on x and y and
        /// leaves z untouched. By 0.6 s the start position is back exactly.
        /// </summary>
        [Fact]
        public void Shake_SandyComponentShakesWithinItsStrengthThenPutsItBack()
        {
            Begin();
            var go = new GameObject("btn", typeof(RectTransform));
            go.AddComponent<Image>();
            SandyImage comp = go.AddComponent<SandyImage>();
            go.transform.localPosition = new Vector3(10, 20, 0);

            comp.addShakeUI(5f, 0.5f);
            bool moved = false;
            for (int i = 0; i < 8; i++)
            {
                Host.Run(1, Dt);
                Vector3 d = go.transform.localPosition - new Vector3(10, 20, 0);
                Assert.True(Mathf.Abs(d.x) <= 5f && Mathf.Abs(d.y) <= 5f && d.z == 0f);
                moved |= d != Vector3.zero;
            }
            Assert.True(moved);
            Seconds(0.2f);
            Assert.Equal(new Vector3(10, 20, 0), go.transform.localPosition);
        }

        /// <summary>
        /// Host.Run without a step counts frames. The bar reaching about 0.5 in 15 frames for a 1 s
        /// tween means 30 frames per second here. The 2 s fill is half way after 30 frames, and the
        /// runs to 32 and 62 frames give each a margin past its end. GameMain is made first because
        /// these step with its timers.
        /// </summary>
        [Fact]
        public void BarValueAndFill_StepWithTheTimersOfGameMainToTheirEnd()
        {
            Begin();
            new GameObject("GameMain").AddComponent<GameMain>();
            var barGo = new GameObject("progress", typeof(RectTransform));
            barGo.AddComponent<Slider>();
            var fill = new GameObject("Fill Area", typeof(RectTransform));
            fill.transform.SetParent(barGo.transform, false);
            var fillImg = new GameObject("Fill", typeof(RectTransform));
            fillImg.transform.SetParent(fill.transform, false);
            fillImg.AddComponent<Image>();
            SandyProgressBar bar = barGo.AddComponent<SandyProgressBar>();
            int barDone = 0, progress = 0;
            bar.addEventListener(SandyEventEnum.onCompleteEvent, e => barDone++);
            bar.addEventListener(SandyEventEnum.onProgressEvent, e => progress++);
            var imgGo = new GameObject("cd", typeof(RectTransform));
            Image img = imgGo.AddComponent<Image>();
            imgGo.AddComponent<SandyImage>();
            var cd = new SandyTweenFillAmount(imgGo, 2f);
            cd.fromPos = Vector3.zero;
            cd.toPos = Vector3.one;
            int cdDone = 0;
            cd.addEventListener(SandyEventEnum.onCompleteEvent, e => cdDone++);

            bar.tweenToVal(1f, 1f);            // the loading bar: 1 s at the target frame rate
            cd.play();
            Host.Run(15);
            Near(0.5f, bar.value, 0.05f);
            Assert.True(progress > 10);
            Host.Run(15);                      // one second of frames
            Near(0.5f, img.fillAmount, 0.05f); // the 2 s fill is half way
            Host.Run(2);
            Assert.Equal(1f, bar.value);
            Assert.Equal(1, barDone);
            Host.Run(30);
            Assert.Equal(1f, img.fillAmount);
            Assert.Equal(1, cdDone);
        }

        /// <summary>
        /// One frame moves width by 10 (100 to 200 over 0.5 s) and the count by 5 (0 to 100 over 1
        /// s), hence the 10.5 and 5.5 allowed. The first count starts from 0, and endStr adds the
        /// %. The second count starts from the 100 shown, so half way down is 50. A zero duration
        /// sets the width with no frame run.
        /// </summary>
        [Fact]
        public void WidthAndTextNumber_BeginFromTheCurrentValue()
        {
            Begin();
            var go = new GameObject("hp", typeof(RectTransform));
            ((RectTransform)go.transform).sizeDelta = new Vector2(100, 20);
            Text text = go.AddComponent<Text>();
            TweenWidth w = TweenWidth.Begin(go, 0.5f, 200);
            TweenTextNumber n = TweenTextNumber.Begin(go, 1f, 100);
            n.endStr = "%";

            Seconds(0.25f);
            Near(150f, ((RectTransform)go.transform).sizeDelta.x, 10.5f);
            Near(25f, float.Parse(text.text.TrimEnd('%')), 5.5f);
            Seconds(0.3f);
            Assert.Equal(200f, ((RectTransform)go.transform).sizeDelta.x);
            Assert.False(w.enabled);
            Seconds(0.5f);
            Assert.Equal("100%", text.text);

            TweenTextNumber.Begin(go, 1f, 0);  // a new count goes on from the number shown
            Seconds(0.5f);
            Near(50f, float.Parse(text.text.TrimEnd('%')), 5.5f);
            TweenWidth.Begin(go, 0f, 80);      // no time: at once
            Assert.Equal(80f, ((RectTransform)go.transform).sizeDelta.x);
        }

        /// <summary>
        /// With anchors stretched, rect width is the parent width plus sizeDelta.x. So 120 in the
        /// 300 bar needs -180, and 30 in 40 needs -10. Checking rect.size shows the helpers set the
        /// visible size, not sizeDelta directly.
        /// </summary>
        [Fact]
        public void WidthAndHeight_ReachTheirSizeOnStretchedAnchors()
        {
            Begin();
            var bar = new GameObject("bar", typeof(RectTransform));
            ((RectTransform)bar.transform).sizeDelta = new Vector2(300, 40);
            var go = new GameObject("fill", typeof(RectTransform));
            RectTransform rt = (RectTransform)go.transform;
            rt.SetParent(bar.transform, false);
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.one;        // stretched over the bar
            rt.sizeDelta = Vector2.zero;

            TweenWidth.Begin(go, 0f, 120);
            TweenHeight.Begin(go, 0f, 30);
            Assert.Equal(new Vector2(120, 30), rt.rect.size);
        }

        // ---- rules the wrappers rest on

        [Fact]
        public void MethodTypeEasesAndAnUnknownOneIsLinear()
        {
            // At half time EaseIn gives 100 x (1 - 0.707), about 29.3, against 50 for the unknown
            // methodType 9.
            Begin();
            var a = new GameObject("a");
            var easeIn = new SandyTweenMove(a, 1f);
            easeIn.toPos = new Vector3(100, 0, 0);
            easeIn.methodType = 1;             // EaseIn
            var b = new GameObject("b");
            var unknown = new SandyTweenMove(b, 1f);
            unknown.toPos = new Vector3(100, 0, 0);
            unknown.methodType = 9;
            easeIn.play();
            unknown.play();
            Seconds(0.5f);
            Near(29.3f, a.transform.localPosition.x, 2f);   // 1 - cos(pi/4)
            Near(50f, b.transform.localPosition.x, 2f);
        }

        /// <summary>
        /// Endpoints are given as x,y,z strings. The replay at 0.3 s snaps back to (0, 10, 0) with
        /// no frame run. By 0.9 s the first run would have ended (at 0.5 s) as well, so a single
        /// completion shows the restart dropped it.
        /// </summary>
        [Fact]
        public void StringEndpointsAreParsedAndPlayingAgainRestartsWithOneFinish()
        {
            Begin();
            var go = new GameObject("s");
            var tw = new SandyTweenMove(go, 0.5f);
            tw.fromPoss = "0,10,0";
            tw.toPoss = "20,10,0";
            int done = 0;
            tw.addEventListener(SandyEventEnum.onCompleteEvent, e => done++);
            tw.play();
            Seconds(0.3f);
            tw.play();                         // restart: from the start, one completion only
            Assert.Equal(new Vector3(0, 10, 0), go.transform.localPosition);
            Seconds(0.6f);
            Assert.Equal(new Vector3(20, 10, 0), go.transform.localPosition);
            Assert.Equal(1, done);
        }

        /// <summary>
        /// A disabled wrapper's play adds no TweenPosition and leaves it not running, and play on a
        /// null target throws nothing.
        /// </summary>
        [Fact]
        public void DisabledOrTargetlessWrappersDoNothing()
        {
            Begin();
            var go = new GameObject("d");
            var off = new SandyTweenMove(go, 0.5f);
            off.toPos = new Vector3(10, 0, 0);
            off.enabled = false;
            off.play();
            var none = new SandyTweenMove(null, 0.5f);
            none.play();
            Seconds(0.6f);
            Assert.Equal(Vector3.zero, go.transform.localPosition);
            Assert.Null(go.GetComponent<TweenPosition>());
            Assert.False(off.isRunning());
        }
    }
}
