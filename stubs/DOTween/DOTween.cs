// Stand-in of DOTween's static class DOTween (DG.Tweening): defaults, generic To tweens, Sequence(), and
// control of all tweens, or those with a target or id.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static readonly string Version = "1.2.000-standin";
        public static float timeScale = 1;
        public static Ease defaultEaseType = Ease.OutQuad;
        public static float defaultEaseOvershootOrAmplitude = 1.70158f;
        public static float defaultEasePeriod = 0;
        public static LoopType defaultLoopType = LoopType.Restart;
        public static bool defaultAutoKill = true;
        public static AutoPlay defaultAutoPlay = AutoPlay.All;
        public static UpdateType defaultUpdateType = UpdateType.Normal;
        public static bool defaultTimeScaleIndependent = false;
        public static bool useSafeMode = true;

        internal static TweenerCore<T1, T2, TPlugOptions> ApplyTo<T1, T2, TPlugOptions>(DOGetter<T1> getter, DOSetter<T1> setter,
            T2 endValue, float duration, ABSTweenPlugin<T1, T2, TPlugOptions> plugin) where TPlugOptions : struct
        {
            var t = new TweenerCore<T1, T2, TPlugOptions>(getter, setter, endValue, duration, plugin);
            TweenManager.Add(t, defaultAutoPlay == AutoPlay.All || defaultAutoPlay == AutoPlay.AutoPlayTweeners);
            return t;
        }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return ApplyTo(getter, setter, endValue, duration, FloatPlugin.Instance);
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return ApplyTo(getter, setter, endValue, duration, Vector2Plugin.Instance);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return ApplyTo(getter, setter, endValue, duration, Vector3Plugin.Instance);
        }

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> To(DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration)
        {
            return ApplyTo(getter, setter, endValue, duration, QuaternionPlugin.Instance);
        }

        public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return ApplyTo(getter, setter, endValue, duration, ColorPlugin.Instance);
        }

        public static TweenerCore<Rect, Rect, RectOptions> To(DOGetter<Rect> getter, DOSetter<Rect> setter, Rect endValue, float duration)
        {
            return ApplyTo(getter, setter, endValue, duration, RectPlugin.Instance);
        }

        public static TweenerCore<string, string, StringOptions> To(DOGetter<string> getter, DOSetter<string> setter, string endValue, float duration)
        {
            return ApplyTo(getter, setter, endValue, duration, StringPlugin.Instance);
        }

        /// <summary>Tweens only the alpha of a colour.</summary>
        public static TweenerCore<Color, Color, ColorOptions> ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            var t = ApplyTo(getter, setter, new Color(0, 0, 0, endValue), duration, ColorPlugin.Instance);
            t.plugOptions.alphaOnly = true;
            return t;
        }

        internal static TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> ToArray(DOGetter<Vector3> getter, DOSetter<Vector3> setter,
            Vector3[] offsets, float[] durations, float duration)
        {
            var t = ApplyTo(getter, setter, offsets, duration, Vector3ArrayPlugin.Instance);
            t.plugOptions.durations = durations;
            return t;
        }

        public static Sequence Sequence()
        {
            var s = new Sequence();
            TweenManager.Add(s, defaultAutoPlay == AutoPlay.All || defaultAutoPlay == AutoPlay.AutoPlaySequences);
            return s;
        }

        // ----- queries

        public static int TotalPlayingTweens()
        {
            int n = 0;
            foreach (Tween t in TweenManager.Live())
            {
                if (t.isPlaying) n++;
            }
            return n;
        }

        public static List<Tween> TweensByTarget(object target, bool playingOnly = false)
        {
            // Gives an empty list when no tween matches, where DOTween itself returns null.
            return TweenManager.Live().FindAll(t => Equals(target, t.target) && (!playingOnly || t.isPlaying));
        }

        // ----- control of many

        static int Each(System.Predicate<Tween> match, System.Func<Tween, bool> action)
        {
            int n = 0;
            foreach (Tween t in TweenManager.Live())
            {
                if (!t.active || !match(t)) continue;
                if (action(t)) n++;
            }
            return n;
        }

        static bool Any(Tween t) { return true; }

        public static int KillAll(bool complete = false)
        {
            return Each(Any, t => { t.Kill(complete); return true; });
        }

        public static int KillAll(bool complete, params object[] idsOrTargetsToExclude)
        {
            return Each(t => !System.Array.Exists(idsOrTargetsToExclude ?? new object[0], x => TweenManager.Matches(t, x)),
                t => { t.Kill(complete); return true; });
        }
        public static int Play(object targetOrId) { return Each(t => TweenManager.Matches(t, targetOrId), PlayOne); }
        public static int Play(object target, object id) { return Each(t => Equals(target, t.target) && Equals(id, t.id), PlayOne); }

        static bool PlayOne(Tween t)
        {
            bool was = t.isPlaying;
            t.Play();
            return !was && t.isPlaying;
        }
        /// <summary>
        /// This method and PlayBackwards count every active matching tween, even one already going
        /// that way; DOTween itself counts only the tweens the call actually changed.
        /// </summary>
        public static int PlayForward(object targetOrId) { return Each(t => TweenManager.Matches(t, targetOrId), t => { t.PlayForward(); return true; }); }
        public static int PlayForward(object target, object id) { return Each(t => Equals(target, t.target) && Equals(id, t.id), t => { t.PlayForward(); return true; }); }
        public static int PlayBackwards(object targetOrId) { return Each(t => TweenManager.Matches(t, targetOrId), t => { t.PlayBackwards(); return true; }); }
        public static int PlayBackwards(object target, object id) { return Each(t => Equals(target, t.target) && Equals(id, t.id), t => { t.PlayBackwards(); return true; }); }
        public static int Restart(object targetOrId, bool includeDelay = true, float changeDelayTo = -1)
        {
            return Each(t => TweenManager.Matches(t, targetOrId), t => { t.Restart(includeDelay, changeDelayTo); return true; });
        }
        public static int Restart(object target, object id, bool includeDelay = true, float changeDelayTo = -1)
        {
            return Each(t => Equals(target, t.target) && Equals(id, t.id), t => { t.Restart(includeDelay, changeDelayTo); return true; });
        }
        public static int Rewind(object targetOrId, bool includeDelay = true) { return Each(t => TweenManager.Matches(t, targetOrId), t => { t.Rewind(includeDelay); return true; }); }
    }
}
