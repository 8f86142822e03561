// Stand-in of DOTween's Sequence (DG.Tweening): a time line of other tweens, intervals and callbacks,
// itself a tween (loops, ease, delay, control). Nested tweens are driven by the sequence only.
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Lays tweens and callbacks on one time line. The Do* methods check each entry, fold a tween's
    /// delay into its start time and grow duration to cover it, while prepending pushes every
    /// existing entry later. Render maps a loop and a position onto the line (reversing Yoyo loops,
    /// then applying any ease) and runs the span between the old and new positions. Run sorts
    /// entries by time and then insertion order, fires the callbacks that span crosses in Update
    /// mode, and seeks each nested tween to its clamped local time. Crossing a loop boundary
    /// finishes the old loop, then jumps silently to the new loop's start.
    /// </summary>
    public sealed class Sequence : Tween
    {
        internal sealed class Entry
        {
            internal float time;
            internal int order;
            internal Tween tween;
            internal TweenCallback callback;
        }

        internal readonly List<Entry> entries = new List<Entry>();
        internal float lastTweenInsertTime;
        bool zeroCallbacksFired;
        int nextOrder;

        internal Sequence()
        {
            // Sequences run their time line unchanged unless an ease is set on them.
            easeType = Ease.Linear;
        }

        bool Validate(Tween t)
        {
            if (!active)
            {
                Debug.LogWarning("DOTween: this Sequence has been killed, nothing can be added to it");
                return false;
            }
            if (t == null || !t.active)
            {
                Debug.LogWarning("DOTween: a null or killed tween can't be added to a Sequence");
                return false;
            }
            if (t.isSequenced || t == this)
            {
                Debug.LogWarning("DOTween: this tween is already inside a Sequence");
                return false;
            }
            return true;
        }

        internal Sequence DoInsert(float at, Tween t)
        {
            if (!Validate(t)) return this;
            if (t.playedOnce || t.fullPosition > 0) t.DoRewind(true, true);
            t.isSequenced = true;
            t.sequenceParent = this;
            t.isPlaying = false;
            t.isBackwards = false;
            if (t.loops < 0) t.loops = 1;
            t.sequencedPosition = at + t.delay;
            t.delay = 0;
            t.elapsedDelay = 0;
            t.delayComplete = true;
            float end = t.sequencedPosition + t.FullDuration;
            if (end > duration) duration = end;
            lastTweenInsertTime = at;
            entries.Add(new Entry { time = t.sequencedPosition, order = nextOrder++, tween = t });
            return this;
        }

        internal Sequence DoInsertCallback(float at, TweenCallback callback)
        {
            if (!active) return this;
            if (at > duration) duration = at;
            lastTweenInsertTime = at;
            entries.Add(new Entry { time = at, order = nextOrder++, callback = callback });
            return this;
        }

        internal Sequence DoAppendInterval(float interval)
        {
            if (!active) return this;
            lastTweenInsertTime = duration;
            duration += interval;
            return this;
        }

        internal Sequence DoPrepend(Tween t)
        {
            if (!Validate(t)) return this;
            float shift = t.delay + (t.loops < 0 ? t.duration : t.FullDuration);
            Shift(shift);
            DoInsert(0, t);
            lastTweenInsertTime = 0;
            return this;
        }

        internal Sequence DoPrependInterval(float interval)
        {
            if (!active) return this;
            Shift(interval);
            lastTweenInsertTime = 0;
            return this;
        }

        internal Sequence DoPrependCallback(TweenCallback callback)
        {
            if (!active) return this;
            entries.Add(new Entry { time = 0, order = -(++nextOrder), callback = callback });
            return this;
        }

        void Shift(float by)
        {
            foreach (Entry e in entries)
            {
                e.time += by;
                if (e.tween != null) e.tween.sequencedPosition += by;
            }
            duration += by;
        }

        List<Entry> Sorted()
        {
            var list = new List<Entry>(entries);
            list.Sort((a, b) => a.time != b.time ? a.time.CompareTo(b.time) : a.order.CompareTo(b.order));
            return list;
        }

        // Where a loop and a time within it lie on the time line (Yoyo loops run it backwards).
        float Map(int loop, float position)
        {
            if (duration <= 0) return 0;
            float p = loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - position : position;
            if (easeType == Ease.Linear) return p;
            return EaseManager.Evaluate(this, p, duration) * duration;
        }

        internal override void Render(int prevLoop, float prevPosition, int loop, float position, UpdateMode mode)
        {
            float from = Map(prevLoop, prevPosition);
            float to = Map(loop, position);
            if (loop != prevLoop && duration > 0)
            {
                bool forward = loop > prevLoop;
                float prevEnd = Map(prevLoop, forward ? duration : 0);
                float nextStart = Map(loop, forward ? 0 : duration);
                Run(from, prevEnd, mode);
                if (!active) return;
                if (prevEnd != nextStart) Run(prevEnd, nextStart, UpdateMode.Silent);
                if (!active) return;
                from = nextStart;
            }
            Run(from, to, mode);
        }

        void Run(float from, float to, UpdateMode mode)
        {
            List<Entry> list = Sorted();
            bool forward = to >= from;
            if (forward)
            {
                bool withZero = from <= 0 && !zeroCallbacksFired && mode == UpdateMode.Update;
                if (withZero) zeroCallbacksFired = true;
                for (int i = 0; i < list.Count && active; i++)
                {
                    Entry e = list[i];
                    if (e.callback != null)
                    {
                        if (mode == UpdateMode.Update && ((from < e.time && e.time <= to) || (withZero && e.time <= 0)))
                            e.callback();
                        continue;
                    }
                    Tween t = e.tween;
                    if (!t.active) continue;
                    if (to < e.time && !t.startupDone) continue;
                    if (!t.playedOnce && mode == UpdateMode.Update)
                    {
                        t.playedOnce = true;
                        if (t.onStart != null) t.onStart();
                        if (!active || !t.active) continue;
                    }
                    float local = Clamp(to - e.time, t.FullDuration);
                    if (!t.startupDone || local != t.fullPosition || (local >= t.FullDuration && !t.isComplete))
                        t.DoGoto(local, mode);
                }
            }
            else
            {
                for (int i = list.Count - 1; i >= 0 && active; i--)
                {
                    Entry e = list[i];
                    if (e.callback != null)
                    {
                        if (mode == UpdateMode.Update && to <= e.time && e.time < from) e.callback();
                        continue;
                    }
                    Tween t = e.tween;
                    if (!t.active || !t.startupDone) continue;
                    float local = Clamp(to - e.time, t.FullDuration);
                    if (local != t.fullPosition || t.isComplete) t.DoGoto(local, mode);
                }
            }
            if (to <= 0) zeroCallbacksFired = false;
        }

        static float Clamp(float v, float max)
        {
            if (v < 0) return 0;
            if (v > max) return max;
            return v;
        }

        internal override void OnKilled()
        {
            foreach (Entry e in entries)
            {
                if (e.tween != null) e.tween.DoKill();
            }
        }
    }
}
