// Stand-in of DOTween's Tween and Tweener (DG.Tweening): the time line shared by tweeners and sequences:
// delay, loops (Restart, Yoyo, Incremental), ease, play direction, callbacks, completion and kill.
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public float timeScale = 1;
        public bool isBackwards;
        public object id;
        public object target;
        public UpdateType updateType;
        public bool isIndependentUpdate;
        public TweenCallback onPlay;
        public TweenCallback onPause;
        public TweenCallback onRewind;
        public TweenCallback onUpdate;
        public TweenCallback onStepComplete;
        public TweenCallback onComplete;
        public TweenCallback onKill;
        public TweenCallback<int> onWaypointChange;
        public float easeOvershootOrAmplitude = DOTween.defaultEaseOvershootOrAmplitude;
        public float easePeriod = DOTween.defaultEasePeriod;

        internal TweenCallback onStart;
        internal Ease easeType = DOTween.defaultEaseType;
        internal AnimationCurve easeCurve;
        internal EaseFunction customEase;
        internal bool active = true;
        internal bool isSequenced;
        internal Sequence sequenceParent;
        internal bool autoKill = DOTween.defaultAutoKill;
        internal float delay;
        internal float elapsedDelay;
        internal bool delayComplete = true;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = DOTween.defaultLoopType;
        internal bool isRelative;
        internal bool isFrom;
        internal bool isPlaying;
        internal bool isComplete;
        internal bool startupDone;
        internal bool playedOnce;
        internal float fullPosition;
        internal int completedLoops;
        internal GameObject linkTarget;
        internal LinkBehaviour linkBehaviour;
        internal bool linkWasActive;
        internal float sequencedPosition;

        internal enum UpdateMode { Update, Goto, Silent }

        internal Tween()
        {
            updateType = DOTween.defaultUpdateType;
            isIndependentUpdate = DOTween.defaultTimeScaleIndependent;
        }

        /// <summary>Length of the whole tween, loops included (infinite loops: infinity).</summary>
        internal float FullDuration
        {
            get
            {
                if (loops < 0) return float.PositiveInfinity;
                return duration * loops;
            }
        }

        internal virtual bool Startup()
        {
            startupDone = true;
            return true;
        }

        /// <summary>Shows the tween at loop <paramref name="loop"/>, time <paramref name="position"/> of that loop.</summary>
        internal abstract void Render(int prevLoop, float prevPosition, int loop, float position, UpdateMode mode);

        internal abstract void OnKilled();

        internal void Split(float full, bool complete, out int loop, out float position)
        {
            int loopCount = loops < 0 ? 1 : Math.Max(1, loops);
            if (duration <= 0)
            {
                loop = complete ? loopCount - 1 : 0;
                position = 0;
                return;
            }
            if (complete)
            {
                loop = loopCount - 1;
                position = duration;
                return;
            }
            loop = (int)(full / duration);
            position = full - loop * duration;
            if (position <= 0 && loop > 0)
            {
                loop--;
                position = duration;
            }
            if (position > duration) position = duration;
        }

        /// <summary>
        /// Moves the tween to <paramref name="to"/> (loops included, delay excluded) and fires the callbacks the move
        /// crosses. Returns false when the tween is not active any more afterwards.
        /// </summary>
        internal bool DoGoto(float to, UpdateMode mode)
        {
            if (!active) return false;
            if (!startupDone)
            {
                bool ok;
                try
                {
                    ok = Startup();
                }
                catch (Exception e)
                {
                    // As DOTween's safe mode: a tween whose target is gone is killed.
                    Debug.LogWarning("DOTween: tween killed, its target could not be read (" + e.Message + ")");
                    ok = false;
                }
                if (!ok)
                {
                    DoKill();
                    return false;
                }
            }
            bool wasComplete = isComplete;
            float prevFull = fullPosition;
            int prevLoop;
            float prevPos;
            Split(prevFull, wasComplete, out prevLoop, out prevPos);
            int prevCompleted = completedLoops;

            if (to < 0) to = 0;
            bool complete;
            if (loops < 0)
            {
                complete = false;
            }
            else if (duration <= 0)
            {
                complete = to > 0 || (mode == UpdateMode.Update && !isBackwards);
                to = 0;
            }
            else
            {
                complete = to >= FullDuration;
                if (complete) to = FullDuration;
            }
            int newCompleted;
            if (complete) newCompleted = Math.Max(1, loops);
            else if (duration > 0) newCompleted = (int)(to / duration);
            else newCompleted = 0;

            fullPosition = to;
            completedLoops = newCompleted;
            isComplete = complete;
            int loop;
            float pos;
            Split(to, complete, out loop, out pos);

            try
            {
                Render(prevLoop, prevPos, loop, pos, mode);
            }
            catch (Exception e)
            {
                Debug.LogWarning("DOTween: tween killed, its target could not be set (" + e.Message + ")");
                DoKill();
                return false;
            }
            if (!active) return false;

            if (mode == UpdateMode.Update && onUpdate != null)
            {
                onUpdate();
                if (!active) return false;
            }
            if (mode == UpdateMode.Update && onStepComplete != null)
            {
                int steps = Math.Min(Math.Abs(newCompleted - prevCompleted), 100);
                for (int i = 0; i < steps; i++)
                {
                    onStepComplete();
                    if (!active) return false;
                }
            }
            if (complete && !wasComplete)
            {
                if (mode != UpdateMode.Silent && onComplete != null)
                {
                    onComplete();
                    if (!active) return false;
                }
                if (!isSequenced && mode != UpdateMode.Silent && isComplete)
                {
                    if (autoKill)
                    {
                        DoKill();
                        return false;
                    }
                    isPlaying = false;
                }
            }
            if (mode == UpdateMode.Update && isBackwards && to <= 0 && prevFull > 0 && !isSequenced)
            {
                isPlaying = false;
                if (onRewind != null) onRewind();
            }
            return active;
        }

        /// <summary>Advances a playing tween by one frame's time.</summary>
        internal void Advance(float dt)
        {
            if (!isBackwards && !delayComplete)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay) return;
                dt = elapsedDelay - delay;
                elapsedDelay = delay;
                delayComplete = true;
            }
            if (!playedOnce)
            {
                playedOnce = true;
                if (!startupDone && !DoStartup()) return;
                if (onStart != null)
                {
                    onStart();
                    if (!active) return;
                }
                if (onPlay != null)
                {
                    onPlay();
                    if (!active) return;
                }
                if (!isPlaying) return;
            }
            DoGoto(isBackwards ? fullPosition - dt : fullPosition + dt, UpdateMode.Update);
        }

        internal bool DoStartup()
        {
            // The start values are read now, through DoGoto's startup, without moving the tween.
            return DoGoto(fullPosition, UpdateMode.Silent);
        }

        internal void DoKill()
        {
            if (!active) return;
            active = false;
            isPlaying = false;
            OnKilled();
            if (onKill != null) onKill();
        }

        internal void DoRewind(bool includeDelay, bool silent)
        {
            bool wasAtStart = fullPosition <= 0 && (!includeDelay || elapsedDelay <= 0);
            isPlaying = false;
            if (includeDelay)
            {
                elapsedDelay = 0;
                delayComplete = delay <= 0;
            }
            if (startupDone) DoGoto(0, UpdateMode.Silent);
            isComplete = false;
            completedLoops = 0;
            fullPosition = 0;
            if (!silent && !wasAtStart && onRewind != null) onRewind();
        }

        internal void DoPlay()
        {
            if (isPlaying) return;
            if (!isBackwards && isComplete) return;
            if (isBackwards && fullPosition <= 0) return;
            isPlaying = true;
            if (playedOnce && delayComplete && onPlay != null) onPlay();
        }

        internal void DoPause()
        {
            if (!isPlaying) return;
            isPlaying = false;
            if (onPause != null) onPause();
        }

        /// <summary>The ease factor of the tween at a time of a loop (Yoyo loops run backwards).</summary>
        internal float EasedAt(int loop, float position)
        {
            bool mirrored = loopType == LoopType.Yoyo && loop % 2 == 1;
            if (duration <= 0)
            {
                if (!isComplete) return 0;
                return mirrored ? 0 : 1;
            }
            float p = mirrored ? duration - position : position;
            return EaseManager.Evaluate(this, p, duration);
        }
    }

    /// <summary>A tween of one value (see TweenerCore).</summary>
    public abstract class Tweener : Tween
    {
        internal Tweener()
        {
        }

        /// <summary>Changes the start value (of the tween's value type); a started tween is rewound to it.</summary>
        public abstract Tweener ChangeStartValue(object newStartValue, float newDuration = -1);

        /// <summary>Changes the end value (of the tween's value type); a started tween goes on towards it.</summary>
        public abstract Tweener ChangeEndValue(object newEndValue, float newDuration = -1, bool snapStartValue = false);

        internal abstract void SetFrom(bool relative);
    }
}
