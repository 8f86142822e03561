// Stand-in of DOTween's TweenSettingsExtensions (DG.Tweening): the chained Set*/On* settings of a tween,
// Sequence building (Append, Insert, Join, Prepend, intervals, callbacks), From, and the per-plugin
// SetOptions/SetLookAt. Every call is safe on a null or killed tween (it does nothing).
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        static bool Ok(Tween t)
        {
            return t != null && t.active;
        }

        // Settings that change the time line are locked once the tween has started or is inside a Sequence.
        static bool Open(Tween t)
        {
            return Ok(t) && !t.playedOnce && !t.isSequenced;
        }

        public static T SetAutoKill<T>(this T t) where T : Tween { return t.SetAutoKill(true); }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            if (Ok(t)) t.autoKill = autoKillOnCompletion;
            return t;
        }

        public static T SetId<T>(this T t, object id) where T : Tween
        {
            if (Ok(t)) t.id = id;
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            if (Ok(t)) t.target = target;
            return t;
        }

        public static T SetLink<T>(this T t, GameObject gameObject) where T : Tween
        {
            return t.SetLink(gameObject, LinkBehaviour.KillOnDestroy);
        }

        public static T SetLink<T>(this T t, GameObject gameObject, LinkBehaviour behaviour) where T : Tween
        {
            if (!Ok(t) || gameObject == null) return t;
            t.linkTarget = gameObject;
            t.linkBehaviour = behaviour;
            t.linkWasActive = gameObject.activeInHierarchy;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            if (!Open(t)) return t;
            t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (!Open(t)) return t;
            t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (!Ok(t)) return t;
            t.easeType = ease == Ease.Unset ? DOTween.defaultEaseType : ease;
            t.customEase = null;
            t.easeCurve = null;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween
        {
            if (!Ok(t)) return t;
            t.SetEase(ease);
            t.easeOvershootOrAmplitude = overshoot;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween
        {
            if (!Ok(t)) return t;
            t.SetEase(ease);
            t.easeOvershootOrAmplitude = amplitude;
            t.easePeriod = period;
            return t;
        }

        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
        {
            if (!Ok(t)) return t;
            t.easeType = Ease.INTERNAL_Custom;
            t.easeCurve = animCurve;
            t.customEase = null;
            return t;
        }

        public static T SetEase<T>(this T t, EaseFunction customEase) where T : Tween
        {
            if (!Ok(t)) return t;
            t.easeType = Ease.INTERNAL_Custom;
            t.customEase = customEase;
            t.easeCurve = null;
            return t;
        }

        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate) where T : Tween
        {
            if (!Ok(t)) return t;
            t.updateType = updateType;
            t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (!Open(t)) return t;
            t.delay = delay < 0 ? 0 : delay;
            t.elapsedDelay = 0;
            t.delayComplete = t.delay <= 0;
            return t;
        }

        public static T SetRelative<T>(this T t) where T : Tween { return t.SetRelative(true); }

        public static T SetRelative<T>(this T t, bool isRelative) where T : Tween
        {
            if (!Ok(t) || t.startupDone || t.isFrom || t is Sequence) return t;
            t.isRelative = isRelative;
            return t;
        }

        /// <summary>Takes the settings (id, target, ease, loops, delay, update, callbacks...) of another tween.</summary>
        public static T SetAs<T>(this T t, Tween asTween) where T : Tween
        {
            if (!Ok(t) || asTween == null) return t;
            t.timeScale = asTween.timeScale;
            t.isBackwards = asTween.isBackwards;
            t.id = asTween.id;
            t.target = asTween.target;
            t.updateType = asTween.updateType;
            t.isIndependentUpdate = asTween.isIndependentUpdate;
            t.onStart = asTween.onStart;
            t.onPlay = asTween.onPlay;
            t.onPause = asTween.onPause;
            t.onRewind = asTween.onRewind;
            t.onUpdate = asTween.onUpdate;
            t.onStepComplete = asTween.onStepComplete;
            t.onComplete = asTween.onComplete;
            t.onKill = asTween.onKill;
            t.onWaypointChange = asTween.onWaypointChange;
            t.autoKill = asTween.autoKill;
            t.easeType = asTween.easeType;
            t.easeCurve = asTween.easeCurve;
            t.customEase = asTween.customEase;
            t.easeOvershootOrAmplitude = asTween.easeOvershootOrAmplitude;
            t.easePeriod = asTween.easePeriod;
            if (!t.playedOnce && !t.isSequenced)
            {
                t.loops = asTween.loops;
                t.loopType = asTween.loopType;
                t.delay = asTween.delay;
                t.elapsedDelay = 0;
                t.delayComplete = t.delay <= 0;
            }
            if ((object)asTween.linkTarget != null && (object)t.linkTarget == null)
            {
                t.linkTarget = asTween.linkTarget;
                t.linkBehaviour = asTween.linkBehaviour;
                t.linkWasActive = asTween.linkWasActive;
            }
            return t;
        }

        // ----- callbacks

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (Ok(t)) t.onStart = action; return t; }
        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { if (Ok(t)) t.onPlay = action; return t; }
        public static T OnRewind<T>(this T t, TweenCallback action) where T : Tween { if (Ok(t)) t.onRewind = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (Ok(t)) t.onUpdate = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { if (Ok(t)) t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (Ok(t)) t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { if (Ok(t)) t.onKill = action; return t; }

        // ----- Sequence building

        public static Sequence Append(this Sequence s, Tween t)
        {
            if (!Ok(s)) return s;
            return s.DoInsert(s.duration, t);
        }

        public static Sequence Prepend(this Sequence s, Tween t)
        {
            if (!Ok(s)) return s;
            return s.DoPrepend(t);
        }

        public static Sequence Join(this Sequence s, Tween t)
        {
            if (!Ok(s)) return s;
            return s.DoInsert(s.lastTweenInsertTime, t);
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            if (!Ok(s)) return s;
            return s.DoInsert(atPosition < 0 ? 0 : atPosition, t);
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            if (!Ok(s)) return s;
            return s.DoAppendInterval(interval < 0 ? 0 : interval);
        }

        public static Sequence PrependInterval(this Sequence s, float interval)
        {
            if (!Ok(s)) return s;
            return s.DoPrependInterval(interval < 0 ? 0 : interval);
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            if (!Ok(s) || callback == null) return s;
            return s.DoInsertCallback(s.duration, callback);
        }

        public static Sequence PrependCallback(this Sequence s, TweenCallback callback)
        {
            if (!Ok(s) || callback == null) return s;
            return s.DoPrependCallback(callback);
        }

        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback)
        {
            if (!Ok(s) || callback == null) return s;
            return s.DoInsertCallback(atPosition < 0 ? 0 : atPosition, callback);
        }

        public static T From<T>(this T t, bool isRelative) where T : Tweener
        {
            if (!Ok(t) || t.playedOnce || t.isFrom) return t;
            t.SetFrom(isRelative);
            return t;
        }

        // ----- plugin options

        public static Tweener SetOptions(this TweenerCore<float, float, FloatOptions> t, bool snapping)
        {
            if (Ok(t)) t.plugOptions.snapping = snapping;
            return t;
        }

        public static Tweener SetOptions(this TweenerCore<Vector2, Vector2, VectorOptions> t, bool snapping)
        {
            if (Ok(t)) t.plugOptions.snapping = snapping;
            return t;
        }

        public static Tweener SetOptions(this TweenerCore<Vector2, Vector2, VectorOptions> t, AxisConstraint axisConstraint, bool snapping = false)
        {
            if (!Ok(t)) return t;
            t.plugOptions.axisConstraint = axisConstraint;
            t.plugOptions.snapping = snapping;
            return t;
        }

        public static Tweener SetOptions(this TweenerCore<Vector3, Vector3, VectorOptions> t, bool snapping)
        {
            if (Ok(t)) t.plugOptions.snapping = snapping;
            return t;
        }

        public static Tweener SetOptions(this TweenerCore<Vector3, Vector3, VectorOptions> t, AxisConstraint axisConstraint, bool snapping = false)
        {
            if (!Ok(t)) return t;
            t.plugOptions.axisConstraint = axisConstraint;
            t.plugOptions.snapping = snapping;
            return t;
        }

        public static Tweener SetOptions(this TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t, bool snapping)
        {
            if (Ok(t)) t.plugOptions.snapping = snapping;
            return t;
        }

        /// <summary>
        /// Rotations: with useShortest360Route (the default) a Fast rotation takes the shortest way; without it the
        /// Euler angles go literally from the start to the end value (as RotateMode.FastBeyond360).
        /// </summary>
        public static Tweener SetOptions(this TweenerCore<Quaternion, Vector3, QuaternionOptions> t, bool useShortest360Route = true)
        {
            if (!Ok(t)) return t;
            if (!useShortest360Route && t.plugOptions.rotateMode == RotateMode.Fast) t.plugOptions.rotateMode = RotateMode.FastBeyond360;
            if (t.startupDone) t.tweenPlugin.SetChangeValue(t);
            return t;
        }

        public static Tweener SetOptions(this TweenerCore<Color, Color, ColorOptions> t, bool alphaOnly)
        {
            if (Ok(t)) t.plugOptions.alphaOnly = alphaOnly;
            return t;
        }

        public static Tweener SetOptions(this TweenerCore<Rect, Rect, RectOptions> t, bool snapping)
        {
            if (Ok(t)) t.plugOptions.snapping = snapping;
            return t;
        }

        public static Tweener SetOptions(this TweenerCore<string, string, StringOptions> t, bool richTextEnabled,
            ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            if (!Ok(t)) return t;
            t.plugOptions.richTextEnabled = richTextEnabled;
            t.plugOptions.scrambleMode = scrambleMode;
            if (!string.IsNullOrEmpty(scrambleChars))
            {
                t.plugOptions.scrambleMode = ScrambleMode.Custom;
                t.plugOptions.scrambledChars = scrambleChars.ToCharArray();
            }
            return t;
        }

        public static TweenerCore<Vector3, Path, PathOptions> SetOptions(this TweenerCore<Vector3, Path, PathOptions> t,
            bool closePath, AxisConstraint lockPosition = AxisConstraint.None, AxisConstraint lockRotation = AxisConstraint.None)
        {
            if (!Ok(t)) return t;
            t.plugOptions.isClosedPath = closePath;
            t.endValue.isClosed = closePath;
            t.plugOptions.lockPositionAxis = lockPosition;
            t.plugOptions.lockRotationAxis = lockRotation;
            return t;
        }

        public static TweenerCore<Vector3, Path, PathOptions> SetOptions(this TweenerCore<Vector3, Path, PathOptions> t,
            AxisConstraint lockPosition, AxisConstraint lockRotation = AxisConstraint.None)
        {
            return t.SetOptions(false, lockPosition, lockRotation);
        }

        /// <summary>The target looks ahead along the path (lookAhead: a share of the path, 0 to 1).</summary>
        public static TweenerCore<Vector3, Path, PathOptions> SetLookAt(this TweenerCore<Vector3, Path, PathOptions> t,
            float lookAhead, Vector3? forwardDirection = null, Vector3? up = null)
        {
            if (!Ok(t)) return t;
            t.plugOptions.orientType = OrientType.ToPath;
            t.plugOptions.lookAhead = lookAhead < 0.0001f ? 0.0001f : lookAhead;
            SetDirections(t, forwardDirection, up);
            return t;
        }

        public static TweenerCore<Vector3, Path, PathOptions> SetLookAt(this TweenerCore<Vector3, Path, PathOptions> t,
            Vector3 lookAtPosition, Vector3? forwardDirection = null, Vector3? up = null)
        {
            if (!Ok(t)) return t;
            t.plugOptions.orientType = OrientType.LookAtPosition;
            t.plugOptions.lookAtPosition = lookAtPosition;
            SetDirections(t, forwardDirection, up);
            return t;
        }

        public static TweenerCore<Vector3, Path, PathOptions> SetLookAt(this TweenerCore<Vector3, Path, PathOptions> t,
            Transform lookAtTransform, Vector3? forwardDirection = null, Vector3? up = null)
        {
            if (!Ok(t)) return t;
            t.plugOptions.orientType = OrientType.LookAtTransform;
            t.plugOptions.lookAtTransform = lookAtTransform;
            SetDirections(t, forwardDirection, up);
            return t;
        }

        static void SetDirections(TweenerCore<Vector3, Path, PathOptions> t, Vector3? forwardDirection, Vector3? up)
        {
            if (forwardDirection.HasValue)
            {
                Vector3 f = forwardDirection.Value;
                t.plugOptions.hasCustomForwardDirection = !(f.x == 0 && f.y == 0 && f.z == 1);
                Quaternion q = DG.Tweening.Plugins.Core.PluginMath.LookRotation(f, new Vector3(0, 1, 0));
                t.plugOptions.forward = new Quaternion(-q.x, -q.y, -q.z, q.w);
            }
            if (up.HasValue) t.plugOptions.up = up.Value;
        }
    }
}
