// Stand-in of DOTween's TweenExtensions (DG.Tweening): control of one tween (play, pause, rewind, restart,
// complete, goto, kill) and what it can tell (duration, elapsed, active, playing...). Tweens inside a
// Sequence are driven by it and ignore these calls; every call is safe on a null or killed tween.
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        static bool Ok(Tween t)
        {
            return t != null && t.active;
        }

        static bool Controllable(Tween t)
        {
            if (!Ok(t)) return false;
            if (t.isSequenced)
            {
                Debug.LogWarning("DOTween: a tween inside a Sequence can't be controlled on its own");
                return false;
            }
            return true;
        }

        public static void Complete(this Tween t) { t.Complete(false); }

        /// <summary>Jumps to the end and fires OnComplete (withCallbacks: a Sequence's own callbacks too); auto-kill applies.</summary>
        public static void Complete(this Tween t, bool withCallbacks)
        {
            if (!Controllable(t) || t.loops < 0) return;
            t.delayComplete = true;
            t.elapsedDelay = t.delay;
            t.playedOnce = true;
            bool backwards = t.isBackwards;
            t.isBackwards = false;
            t.DoGoto(float.PositiveInfinity, withCallbacks ? Tween.UpdateMode.Update : Tween.UpdateMode.Goto);
            if (t.active) t.isBackwards = backwards;
        }

        public static void Flip(this Tween t)
        {
            if (Controllable(t)) t.isBackwards = !t.isBackwards;
        }

        /// <summary>Reads the start values now instead of at the first update.</summary>
        public static void ForceInit(this Tween t)
        {
            if (Controllable(t) && !t.startupDone) t.DoStartup();
        }

        public static void Goto(this Tween t, float to, bool andPlay = false)
        {
            if (!Controllable(t)) return;
            t.delayComplete = true;
            t.elapsedDelay = t.delay;
            bool wasPlayed = t.playedOnce;
            t.playedOnce = true;
            if (!t.DoGoto(to, Tween.UpdateMode.Goto)) return;
            if (andPlay)
            {
                if (!wasPlayed && t.onStart != null) t.onStart();
                t.DoPlay();
            }
            else
            {
                t.DoPause();
            }
        }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (!Controllable(t)) return;
            if (complete)
            {
                t.Complete();
                if (!t.active) return;
            }
            t.DoKill();
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (Controllable(t)) t.DoPause();
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (Controllable(t)) t.DoPlay();
            return t;
        }

        public static void PlayBackwards(this Tween t)
        {
            if (!Controllable(t)) return;
            t.isBackwards = true;
            t.DoPlay();
        }

        public static void PlayForward(this Tween t)
        {
            if (!Controllable(t)) return;
            t.isBackwards = false;
            t.DoPlay();
        }

        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1)
        {
            if (!Controllable(t)) return;
            if (changeDelayTo >= 0)
            {
                t.delay = changeDelayTo;
                includeDelay = true;
            }
            t.isBackwards = false;
            t.DoRewind(includeDelay, true);
            t.DoPlay();
        }

        public static void Rewind(this Tween t, bool includeDelay = true)
        {
            if (!Controllable(t)) return;
            t.isBackwards = false;
            t.DoRewind(includeDelay, false);
        }

        public static void TogglePause(this Tween t)
        {
            if (!Controllable(t)) return;
            if (t.isPlaying) t.DoPause();
            else t.DoPlay();
        }

        // ----- information

        public static int CompletedLoops(this Tween t) { return Ok(t) ? t.completedLoops : 0; }
        public static float Delay(this Tween t) { return Ok(t) ? t.delay : 0; }
        public static int Loops(this Tween t) { return Ok(t) ? t.loops : 0; }

        public static float Duration(this Tween t, bool includeLoops = true)
        {
            if (!Ok(t)) return 0;
            return includeLoops ? t.FullDuration : t.duration;
        }

        public static float Elapsed(this Tween t, bool includeLoops = true)
        {
            if (!Ok(t)) return 0;
            if (includeLoops) return t.fullPosition;
            int loop;
            float pos;
            t.Split(t.fullPosition, t.isComplete, out loop, out pos);
            return pos;
        }

        public static float ElapsedPercentage(this Tween t, bool includeLoops = true)
        {
            if (!Ok(t)) return 0;
            if (includeLoops)
            {
                if (t.loops < 0) return t.duration > 0 ? (t.fullPosition % t.duration) / t.duration : 1;
                float full = t.FullDuration;
                return full > 0 ? t.fullPosition / full : (t.isComplete ? 1 : 0);
            }
            return t.duration > 0 ? t.Elapsed(false) / t.duration : (t.isComplete ? 1 : 0);
        }

        public static float ElapsedDirectionalPercentage(this Tween t)
        {
            if (!Ok(t)) return 0;
            int loop;
            float pos;
            t.Split(t.fullPosition, t.isComplete, out loop, out pos);
            float p = t.duration > 0 ? pos / t.duration : (t.isComplete ? 1 : 0);
            return t.loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - p : p;
        }

        public static bool IsActive(this Tween t) { return Ok(t); }
        public static bool IsBackwards(this Tween t) { return Ok(t) && t.isBackwards; }
        public static bool IsComplete(this Tween t) { return Ok(t) && t.isComplete; }
        public static bool IsInitialized(this Tween t) { return Ok(t) && t.startupDone; }

        public static bool IsPlaying(this Tween t)
        {
            if (!Ok(t)) return false;
            if (t.isSequenced) return t.sequenceParent != null && t.sequenceParent.IsPlaying();
            return t.isPlaying;
        }
    }
}
