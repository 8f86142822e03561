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

        public static bool IsActive(this Tween t) { return Ok(t); }
        public static bool IsComplete(this Tween t) { return Ok(t) && t.isComplete; }

        public static bool IsPlaying(this Tween t)
        {
            if (!Ok(t)) return false;
            if (t.isSequenced) return t.sequenceParent != null && t.sequenceParent.IsPlaying();
            return t.isPlaying;
        }
    }
}
