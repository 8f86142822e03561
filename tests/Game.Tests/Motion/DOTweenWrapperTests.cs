/*
 * Drives each SandyDOTween wrapper on plain GameObjects and samples the target between frames. The
 * samples check positions, scales, rotations, text and completion counts, and under Linear easing
 * each expected mid value is the elapsed fraction of the distance. Each test sets fields on a
 * wrapper, calls play and steps time with Seconds. Pause, resume and stop are checked by sampling
 * before and after a wait. The queue tests chain wrappers and an interval, the path test follows
 * waypoints and a cubic Bezier, and the last tests cover string endpoints, a path with no points
 * and the static registry that stopAllDOTweens clears.
 */
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.Motion.MotionScene;

namespace Game.Tests.Motion
{
    // The SandyDOTween* wrappers as Lua and TestDOTween use them, over the DOTweenAnimation they add to
    // their target and the DOTween stand-in, measured on the target frame by frame.
    public class DOTweenWrapperTests
    {
        [Fact]
        public void Base_PlaysTheAnimationItsDOTweenDescribesAndCallsItsHandler()
        {
            Begin();
            var go = new GameObject("box");
            // The wrapper exposes its DOTweenAnimation as doTween, the test describes the tween
            // there, and play runs it over the 1 s passed to the constructor.
            var tw = new SandyDOTweenBase(go, 1f);
            tw.doTween.animationType = DOTweenAnimationType.LocalMove;
            tw.doTween.endValueV3 = new Vector3(0, 8, 0);
            tw.easeType = Ease.Linear;
            int done = 0;
            tw.OnCompleteHandler = () => done++;

            tw.play();
            Seconds(0.5f);
            // Under Linear easing over 1 s, half time gives half of 8. After 1.1 s the end value
            // is exact and the handler has run once.
            Near(4f, go.transform.localPosition.y, 0.5f);
            Seconds(0.6f);
            Assert.Equal(new Vector3(0, 8, 0), go.transform.localPosition);
            Assert.Equal(1, done);
        }

        [Fact]
        public void Move_GoesFromFromPosToToPosPlusOffsetPausesRestartsAndStops()
        {
            Begin();
            var go = new GameObject("card");
            go.transform.localPosition = new Vector3(50, 50, 0);
            var mv = new SandyDOTweenMove(go, 1f);
            mv.fromPos = Vector3.zero;
            mv.toPos = new Vector3(10, 0, 0);
            // offsetX adds 2 to toPos.x, so the end is (12,0,0), and half time reads about 6
            // counted from fromPos.
            mv.offsetX = 2;
            mv.easeType = Ease.Linear;
            int done = 0;
            mv.OnCompleteHandler = () => done++;

            mv.play();
            Seconds(0.5f);
            Near(new Vector3(6, 0, 0), go.transform.localPosition, 0.7f);   // from fromPos, not where it stood
            mv.pause();
            Vector3 held = go.transform.localPosition;
            Seconds(0.5f);
            Assert.Equal(held, go.transform.localPosition);
            mv.resume();                       // the base's resume starts the tween over
            Seconds(0.25f);
            // After the restart from fromPos, 0.25 s gives a quarter of 12, which is 3. Another
            // 0.85 s passes the 1 s length, ending at 12 with one completion.
            Near(3f, go.transform.localPosition.x, 0.7f);
            Seconds(0.85f);
            Assert.Equal(new Vector3(12, 0, 0), go.transform.localPosition);
            Assert.Equal(1, done);

            mv.play();
            Seconds(0.5f);
            mv.stop();                         // stopped where it was, without completion
            Vector3 stopped = go.transform.localPosition;
            Seconds(1f);
            Assert.Equal(stopped, go.transform.localPosition);
            // done stays at 1, so the second play, ended by stop, never reports completion.
            Assert.Equal(1, done);
        }

        [Fact]
        public void MoveFromAnchorAndWorldSpace_MoveTheRightPosition()
        {
            Begin();
            var parent = new GameObject("parent");
            parent.transform.position = new Vector3(100, 0, 0);
            var world = new GameObject("world");
            world.transform.SetParent(parent.transform, false);
            var w = new SandyDOTweenMove(world, 0.5f);
            // worldSpace makes fromPos and toPos world positions, so the end is (100,10,0) in
            // world space even though the parent sits at x 100.
            w.worldSpace = true;
            w.fromPos = new Vector3(100, 0, 0);
            w.toPos = new Vector3(100, 10, 0);
            var ui = new GameObject("ui", typeof(RectTransform));
            ui.transform.SetParent(parent.transform, false);
            var a = new SandyDOTweenMove(ui, 0.5f);
            // fromAnchor moves RectTransform.anchoredPosition, which ends at (30,40).
            a.fromAnchor = true;
            a.toPos = new Vector3(30, 40, 0);
            w.play();
            a.play();
            Seconds(0.6f);
            Assert.Equal(new Vector3(100, 10, 0), world.transform.position);
            Assert.Equal(new Vector2(30, 40), ((RectTransform)ui.transform).anchoredPosition);
        }

        [Fact]
        public void Loops_PlayTheMoveLoopNumTimesBeforeCompletion()
        {
            Begin();
            var go = new GameObject("loop");
            var mv = new SandyDOTweenMove(go, 0.5f);
            mv.toPos = new Vector3(10, 0, 0);
            mv.easeType = Ease.Linear;
            // loopNum 3 of a 0.5 s move gives 1.5 s in all before the handler runs, so the check
            // at 1.6 s comes after the end.
            mv.loopNum = 3;
            int done = 0;
            mv.OnCompleteHandler = () => done++;
            mv.play();
            Seconds(1.25f);                    // half way through the third time
            Near(5f, go.transform.localPosition.x, 0.7f);
            Assert.Equal(0, done);
            Seconds(0.35f);
            Assert.Equal(1, done);
            Assert.Equal(new Vector3(10, 0, 0), go.transform.localPosition);
        }

        [Fact]
        public void ScaleTextAndShake_ReachWhatTheyName()
        {
            Begin();
            var go = new GameObject("pop");
            var sc = new SandyDOTweenScale(go, 1f);
            sc.fromPos = Vector3.one;
            sc.toPos = new Vector3(2, 2, 2);
            sc.easeType = Ease.Linear;
            var label = new GameObject("label", typeof(RectTransform));
            Text text = label.AddComponent<Text>();
            text.text = "old";
            var typer = new SandyDOTweenText(label, 1f);
            // Twelve characters typed over 1 s show six at half time, Hello plus its space, and
            // none of the old text is kept.
            typer.textStr = "Hello World!";
            typer.easeType = Ease.Linear;
            var shakeGo = new GameObject("quake");
            shakeGo.transform.localPosition = new Vector3(1, 1, 0);
            var shake = new SandyDOTweenShake(shakeGo, 1f);
            // The test bounds the shake at 1.8 times the 5 in toPos and expects it to end back at
            // its start, (1,1,0).
            shake.toPos = new Vector3(5, 5, 0);
            sc.play();
            typer.play();
            shake.play();

            Seconds(0.5f);
            Near(new Vector3(1.5f, 1.5f, 1.5f), go.transform.localScale, 0.05f);
            Assert.Equal("Hello ", text.text);  // half of the text, typed from empty
            Assert.NotEqual(new Vector3(1, 1, 0), shakeGo.transform.localPosition);
            Assert.True(Vector3.Distance(new Vector3(1, 1, 0), shakeGo.transform.localPosition) <= 5f * 1.8f);
            Seconds(0.6f);
            Assert.Equal(new Vector3(2, 2, 2), go.transform.localScale);
            Assert.Equal("Hello World!", text.text);
            Near(new Vector3(1, 1, 0), shakeGo.transform.localPosition, 0.001f);
        }

        [Fact]
        public void Rotation_TurnsPausesResumesLoopsAndCompletes()
        {
            Begin();
            var go = new GameObject("wheel");
            var rot = new SandyDOTweenRotation(go, 1f);
            rot.toPos = new Vector3(0, 0, 90);
            rot.easeType = Ease.Linear;
            rot.loopNum = 2;
            int done = 0;
            rot.OnCompleteHandler = () => done++;

            rot.play();
            Seconds(0.5f);
            Near(45f, go.transform.eulerAngles.z, 3f);
            rot.pause();
            Seconds(0.5f);
            Near(45f, go.transform.eulerAngles.z, 3f);
            rot.resume();                      // on from where it was
            Seconds(0.25f);
            // Unlike Move, Rotation carries on after resume. 0.5 s before the pause plus 0.25 s
            // after it is 0.75 of 90, which is 67.5.
            Near(67.5f, go.transform.eulerAngles.z, 3f);
            Seconds(0.5f);                     // a quarter into the second time
            // 0.5 s more makes 1.25 s of play, and the second loop starts again from 0, so z is
            // 22.5. Another 0.85 s passes the 2 s of both loops, ending at 90 with one completion.
            Near(22.5f, go.transform.eulerAngles.z, 3f);
            Assert.Equal(0, done);
            Seconds(0.85f);
            Near(90f, go.transform.eulerAngles.z, 0.01f);
            Assert.Equal(1, done);
        }

        [Fact]
        public void Rotation_TurnsInItsParentsSpaceWhenNotWorldSpace()
        {
            Begin();
            var parent = new GameObject("arm");
            // The parent is turned 30 degrees, so a local z of 90 shows the turn is made in the
            // parent's space; a world 90 would leave a local 60.
            parent.transform.localRotation = Quaternion.Euler(0, 0, 30);
            var go = new GameObject("hand");
            go.transform.SetParent(parent.transform, false);
            var rot = new SandyDOTweenRotation(go, 0.5f);
            rot.toPos = new Vector3(0, 0, 90);

            rot.play();
            Seconds(0.6f);
            Near(90f, go.transform.localEulerAngles.z, 0.01f);
        }

        [Fact]
        public void Queue_RunsAppendedWrappersAndIntervalsInOrderWithPause()
        {
            Begin();
            var go = new GameObject("seq");
            var sc = new SandyDOTweenScale(go, 1f);
            sc.fromPos = Vector3.one;
            sc.toPos = new Vector3(2, 2, 2);
            sc.easeType = Ease.Linear;
            var mv = new SandyDOTweenMove(go, 1f);
            mv.toPos = new Vector3(10, 0, 0);
            mv.easeType = Ease.Linear;
            var q = new SandyDOTweenQueue(null, 1f);
            q.autoKill = false;
            q.Append(sc);
            q.AppendInterval(0.5f);
            q.addChildTween(mv);               // appended when played
            int done = 0;
            q.OnCompleteHandler = () => done++;

            // The queue runs the scale from 0 to 1 s, the interval from 1 to 1.5 s and the move
            // from 1.5 to 2.5 s. That puts 0.5 s mid scale, 1.25 s in the interval with the scale
            // done and no move yet, and 2.0 s half way through the move at x 5.
            q.play();
            Seconds(0.5f);
            Near(new Vector3(1.5f, 1.5f, 1.5f), go.transform.localScale, 0.05f);
            Assert.Equal(Vector3.zero, go.transform.localPosition);
            Seconds(0.75f);                    // in the interval
            Assert.Equal(new Vector3(2, 2, 2), go.transform.localScale);
            Assert.Equal(Vector3.zero, go.transform.localPosition);
            Seconds(0.75f);                    // the move half way
            Assert.Equal(0, done);
            Near(5f, go.transform.localPosition.x, 0.7f);
            q.pause();
            Seconds(0.5f);
            Near(5f, go.transform.localPosition.x, 0.7f);
            // After the 0.5 s pause, 0.6 s more brings play time to 2.6 s, past the 2.5 s end, so
            // x is 10 and the queue's handler has run once.
            q.resume();
            Seconds(0.6f);
            Assert.Equal(new Vector3(10, 0, 0), go.transform.localPosition);
            Assert.Equal(1, done);
        }

        [Fact]
        public void Queue_TurnsARotationChild()
        {
            Begin();
            var go = new GameObject("dial");
            var rot = new SandyDOTweenRotation(go, 1f);
            rot.toPos = new Vector3(0, 0, 90);
            rot.easeType = Ease.Linear;
            int done = 0;
            rot.OnCompleteHandler = () => done++;
            var q = new SandyDOTweenQueue(null, 1f);
            q.addChildTween(rot);
            q.play();
            Seconds(0.5f);
            // Played through the queue, the rotation still reaches 45 at half time, and its own
            // OnCompleteHandler runs once after 1.1 s.
            Near(45f, go.transform.eulerAngles.z, 3f);
            Assert.Equal(0, done);
            Seconds(0.6f);
            Assert.Equal(1, done);                 // the rotation hears its own end
            q.Dispose();                           // a queue has no DOTweenAnimation of its own
        }

        [Fact]
        public void PathAndBezier_FollowTheirPointsAndFinish()
        {
            Begin();
            var go = new GameObject("cam");
            var path = new SandyDOTweenPath(go, 1f);
            // The linear path from (0,0,0) through (10,0,0) to (10,10,0) is 20 units long, so half
            // time lands on the corner (10,0,0).
            path.pathType = PathType.Linear;
            path.easeType = Ease.Linear;
            path.waypoints = new[] { new Vector3(10, 0, 0), new Vector3(10, 10, 0) };
            int finished = 0, completed = 0;
            path.onFinish = () => finished++;
            // onFinish and the onCompleteEvent listener are separate hooks, and each is expected
            // to run exactly once.
            path.addEventListener(SandyEventEnum.onCompleteEvent, e => completed++);
            var go2 = new GameObject("arrow");
            var bez = new SandyDOTweenBezier2D(go2, 1f);
            bez.p0 = Vector3.zero;
            bez.p1 = new Vector3(0, 10, 0);
            bez.p2 = new Vector3(10, 10, 0);
            // A cubic Bezier at t = 0.5 weighs the points 1/8, 3/8, 3/8 and 1/8. That gives x =
            // 3/8*10 + 1/8*10 = 5 and y = 3/8*10 + 3/8*10 = 7.5.
            bez.p3 = new Vector3(10, 0, 0);
            bez.easeType = Ease.Linear;
            int bezDone = 0;
            bez.addEventListener(SandyEventEnum.onCompleteEvent, e => bezDone++);

            path.play();
            bez.play();
            Seconds(0.5f);
            Near(new Vector3(10, 0, 0), go.transform.position, 0.7f);
            Near(new Vector3(5, 7.5f, 0), go2.transform.position, 0.5f);   // the top of the curve
            path.pause();
            bez.pause();
            Seconds(0.5f);
            Near(new Vector3(10, 0, 0), go.transform.position, 0.7f);
            path.resume();
            bez.resume();
            Seconds(0.6f);
            Assert.Equal(new Vector3(10, 10, 0), go.transform.position);
            Near(new Vector3(10, 0, 0), go2.transform.position, 0.001f);
            Assert.Equal(1, finished);
            Assert.Equal(1, completed);
            Assert.Equal(1, bezDone);

            path.play();                       // again from where it stands; stop ends it there
            Seconds(0.3f);
            path.stop();
            Vector3 stopped = go.transform.position;
            Seconds(1f);
            Assert.Equal(stopped, go.transform.position);
            // finished stays at 1, so a stopped path does not call onFinish.
            Assert.Equal(1, finished);
        }

        // ---- rules the wrappers rest on

        [Fact]
        public void StringEndpointsAreParsedOnceIntoTheTween()
        {
            Begin();
            var go = new GameObject("s");
            var mv = new SandyDOTweenMove(go, 1f);
            // fromPoss and toPoss take x,y,z text, and half time gives the midpoint (2.5,3.5,4.5).
            mv.fromPoss = "1,2,3";
            mv.toPoss = "4,5,6";
            mv.easeType = Ease.Linear;
            mv.play();
            Seconds(0.5f);
            Near(new Vector3(2.5f, 3.5f, 4.5f), go.transform.localPosition, 0.15f);
            mv.play();                         // parsed once: played again, the same way
            Seconds(1.1f);
            // The second play starts over and still ends exactly on (4,5,6) after 1.1 s.
            Assert.Equal(new Vector3(4, 5, 6), go.transform.localPosition);
        }

        [Fact]
        public void PathWithoutWaypointsDoesNothing()
        {
            Begin();
            var go = new GameObject("p");
            go.transform.position = new Vector3(1, 1, 1);
            var path = new SandyDOTweenPath(go, 1f);
            // With no waypoints, play builds no tween: the position stays at (1,1,1) and GetTween
            // returns null.
            path.play();
            Seconds(0.5f);
            Assert.Equal(new Vector3(1, 1, 1), go.transform.position);
            Assert.Null(path.GetTween());
        }

        [Fact]
        public void StopAllDOTweensKillsTheRegisteredAnimations()
        {
            Begin();
            var go = new GameObject("k");
            var mv = new SandyDOTweenMove(go, 1f);
            mv.toPos = new Vector3(10, 0, 0);
            mv.play();
            // addDOTween registers the animation statically. After stopAllDOTweens, x holds and
            // the animation's tween is null.
            SandyDOTweenBase.addDOTween(mv.doTween);
            Seconds(0.3f);
            SandyDOTweenBase.stopAllDOTweens();
            float x = go.transform.localPosition.x;
            Seconds(0.5f);
            Assert.Equal(x, go.transform.localPosition.x);
            Assert.Null(mv.doTween.tween);
        }
    }
}
