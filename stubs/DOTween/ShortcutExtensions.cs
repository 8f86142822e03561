// Stand-in of DOTween's shortcut extensions (DG.Tweening.ShortcutExtensions and the UI module's): DO*
// tweens started straight from a Transform, RectTransform, UI Graphic/Image/Text, CanvasGroup, Material,
// Light or Camera, each targeting that object.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Each DO method builds a tweener whose getter and setter read and write one property of the
    /// extended object, sets its options and makes that object its target. The punch and shake
    /// methods instead tween through offset arrays built by Offsets, which end at a zero offset.
    /// </summary>
    public static class ShortcutExtensions
    {
        // ----- Transform: move

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            var t = DOTween.To(() => target.position, x => target.position = x, endValue, duration);
            t.plugOptions.snapping = snapping;
            t.SetTarget(target);
            return t;
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            var t = DOTween.To(() => target.localPosition, x => target.localPosition = x, endValue, duration);
            t.plugOptions.snapping = snapping;
            t.SetTarget(target);
            return t;
        }

        // ----- Transform: rotate and scale

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            var t = DOTween.To(() => target.rotation, x => target.rotation = x, endValue, duration);
            t.plugOptions.rotateMode = mode;
            t.SetTarget(target);
            return t;
        }

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            var t = DOTween.To(() => target.localRotation, x => target.localRotation = x, endValue, duration);
            t.plugOptions.rotateMode = mode;
            t.SetTarget(target);
            return t;
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            var t = DOTween.To(() => target.localScale, x => target.localScale = x, endValue, duration);
            t.SetTarget(target);
            return t;
        }

        // ----- Transform: punch and shake (the value ends where it started)

        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1, bool snapping = false)
        {
            float[] durations;
            Vector3[] offsets = Offsets.Punch(punch, vibrato, elasticity, out durations);
            var t = DOTween.ToArray(() => target.localPosition, x => target.localPosition = x, offsets, durations, duration);
            t.plugOptions.snapping = snapping;
            t.SetTarget(target);
            return t;
        }

        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            float[] durations;
            Vector3[] offsets = Offsets.Punch(punch, vibrato, elasticity, out durations);
            var t = DOTween.ToArray(() => target.localScale, x => target.localScale = x, offsets, durations, duration);
            t.SetTarget(target);
            return t;
        }

        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            float[] durations;
            Vector3[] offsets = Offsets.Punch(punch, vibrato, elasticity, out durations);
            var t = DOTween.ToArray(() => target.localEulerAngles, x => target.localRotation = Quaternion.Euler(x), offsets, durations, duration);
            t.SetTarget(target);
            return t;
        }

        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            float[] durations;
            Vector3[] offsets = Offsets.Shake(strength, vibrato, randomness, fadeOut, out durations);
            var t = DOTween.ToArray(() => target.localPosition, x => target.localPosition = x, offsets, durations, duration);
            t.plugOptions.snapping = snapping;
            t.SetTarget(target);
            return t;
        }

        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool fadeOut = true)
        {
            float[] durations;
            Vector3[] offsets = Offsets.Shake(strength, vibrato, randomness, fadeOut, out durations);
            var t = DOTween.ToArray(() => target.localEulerAngles, x => target.localRotation = Quaternion.Euler(x), offsets, durations, duration);
            t.SetTarget(target);
            return t;
        }

        public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool fadeOut = true)
        {
            float[] durations;
            Vector3[] offsets = Offsets.Shake(strength, vibrato, randomness, fadeOut, out durations);
            var t = DOTween.ToArray(() => target.localScale, x => target.localScale = x, offsets, durations, duration);
            t.SetTarget(target);
            return t;
        }

        // ----- Transform: paths

        public static TweenerCore<Vector3, Path, PathOptions> DOPath(this Transform target, Vector3[] path, float duration,
            PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            // This stub ignores gizmoColor, whereas DOTween passes it into the Path it builds, so
            // that colour is used to draw the path's gizmo.
            var t = DOTween.ApplyTo(() => target.position, x => target.position = x, new Path(pathType, path, resolution), duration, PathPlugin.Instance);
            t.plugOptions.mode = pathMode;
            t.plugOptions.target = target;
            t.SetTarget(target);
            return t;
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOAnchorPos3D(this RectTransform target, Vector3 endValue, float duration, bool snapping = false)
        {
            var t = DOTween.To(() => AnchorPos3D(target), x => SetAnchorPos3D(target, x), endValue, duration);
            t.plugOptions.snapping = snapping;
            t.SetTarget(target);
            return t;
        }

        static Vector3 AnchorPos3D(RectTransform target)
        {
            Vector2 a = target.anchoredPosition;
            return new Vector3(a.x, a.y, target.localPosition.z);
        }

        static void SetAnchorPos3D(RectTransform target, Vector3 v)
        {
            target.anchoredPosition = new Vector2(v.x, v.y);
            Vector3 lp = target.localPosition;
            if (lp.z != v.z) target.localPosition = new Vector3(lp.x, lp.y, v.z);
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            var t = DOTween.To(() => target.sizeDelta, x => target.sizeDelta = x, endValue, duration);
            t.plugOptions.snapping = snapping;
            t.SetTarget(target);
            return t;
        }

        public static Tweener DOPunchAnchorPos(this RectTransform target, Vector2 punch, float duration, int vibrato = 10, float elasticity = 1, bool snapping = false)
        {
            float[] durations;
            Vector3[] offsets = Offsets.Punch(new Vector3(punch.x, punch.y, 0), vibrato, elasticity, out durations);
            var t = DOTween.ToArray(() => AnchorPos3D(target), x => target.anchoredPosition = new Vector2(x.x, x.y), offsets, durations, duration);
            t.plugOptions.snapping = snapping;
            t.SetTarget(target);
            return t;
        }

        public static Tweener DOShakeAnchorPos(this RectTransform target, float duration, Vector2 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            float[] durations;
            Vector3[] offsets = Offsets.Shake(new Vector3(strength.x, strength.y, 0), vibrato, randomness, fadeOut, out durations);
            var t = DOTween.ToArray(() => AnchorPos3D(target), x => target.anchoredPosition = new Vector2(x.x, x.y), offsets, durations, duration);
            t.plugOptions.snapping = snapping;
            t.SetTarget(target);
            return t;
        }

        // ----- UI

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Graphic target, Color endValue, float duration)
        {
            var t = DOTween.To(() => target.color, x => target.color = x, endValue, duration);
            t.SetTarget(target);
            return t;
        }

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic target, float endValue, float duration)
        {
            var t = DOTween.ToAlpha(() => target.color, x => target.color = x, endValue, duration);
            t.SetTarget(target);
            return t;
        }

        /// <summary>Types the text in (richTextEnabled: tags appear whole; scrambleMode: random characters stand for the rest).</summary>
        public static TweenerCore<string, string, StringOptions> DOText(this Text target, string endValue, float duration,
            bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            var t = DOTween.To(() => target.text, x => target.text = x, endValue, duration);
            t.SetOptions(richTextEnabled, scrambleMode, scrambleChars);
            t.SetTarget(target);
            return t;
        }

        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration)
        {
            var t = DOTween.To(() => target.alpha, x => target.alpha = x, endValue, duration);
            t.SetTarget(target);
            return t;
        }

        // ----- renderers and lights

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Material target, Color endValue, float duration)
        {
            var t = DOTween.To(() => target.color, x => target.color = x, endValue, duration);
            t.SetTarget(target);
            return t;
        }

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Material target, float endValue, float duration)
        {
            var t = DOTween.ToAlpha(() => target.color, x => target.color = x, endValue, duration);
            t.SetTarget(target);
            return t;
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Light target, Color endValue, float duration)
        {
            var t = DOTween.To(() => target.color, x => target.color = x, endValue, duration);
            t.SetTarget(target);
            return t;
        }

        public static TweenerCore<float, float, FloatOptions> DOIntensity(this Light target, float endValue, float duration)
        {
            var t = DOTween.To(() => target.intensity, x => target.intensity = x, endValue, duration);
            t.SetTarget(target);
            return t;
        }

        // ----- camera

        public static TweenerCore<float, float, FloatOptions> DOAspect(this Camera target, float endValue, float duration)
        {
            var t = DOTween.To(() => target.aspect, x => target.aspect = x, endValue, duration);
            t.SetTarget(target);
            return t;
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Camera target, Color endValue, float duration)
        {
            var t = DOTween.To(() => target.backgroundColor, x => target.backgroundColor = x, endValue, duration);
            t.SetTarget(target);
            return t;
        }

        public static TweenerCore<float, float, FloatOptions> DOFieldOfView(this Camera target, float endValue, float duration)
        {
            var t = DOTween.To(() => target.fieldOfView, x => target.fieldOfView = x, endValue, duration);
            t.SetTarget(target);
            return t;
        }

        public static TweenerCore<float, float, FloatOptions> DOOrthoSize(this Camera target, float endValue, float duration)
        {
            var t = DOTween.To(() => target.orthographicSize, x => target.orthographicSize = x, endValue, duration);
            t.SetTarget(target);
            return t;
        }

        public static TweenerCore<Rect, Rect, RectOptions> DOPixelRect(this Camera target, Rect endValue, float duration)
        {
            var t = DOTween.To(() => target.pixelRect, x => target.pixelRect = x, endValue, duration);
            t.SetTarget(target);
            return t;
        }

        public static TweenerCore<Rect, Rect, RectOptions> DORect(this Camera target, Rect endValue, float duration)
        {
            var t = DOTween.To(() => target.rect, x => target.rect = x, endValue, duration);
            t.SetTarget(target);
            return t;
        }
    }

    /// <summary>The offsets a punch or a shake runs through (ending at 0), with each one's share of the time.</summary>
    internal static class Offsets
    {
        /// <summary>
        /// This fixed seed makes shakes in this stub repeat the same offsets from run to run,
        /// whereas DOTween draws its shake angles from UnityEngine.Random.
        /// </summary>
        static readonly System.Random random = new System.Random(20170);

        internal static Vector3[] Punch(Vector3 punch, int vibrato, float elasticity, out float[] durations)
        {
            if (elasticity < 0) elasticity = 0;
            if (elasticity > 1) elasticity = 1;
            // Here the step count is vibrato alone (at least 1 for a punch, 2 for a shake),
            // whereas DOTween multiplies vibrato by the tween's duration, so a longer punch or
            // shake vibrates more times there.
            int count = Math.Max(1, vibrato);
            var offsets = new Vector3[count + 1];
            for (int i = 0; i < count; i++)
            {
                float decay = (float)(count - i) / count;
                float k = i % 2 == 0 ? decay : -decay * elasticity;
                offsets[i] = PluginMath.Mul(punch, k);
            }
            offsets[count] = new Vector3(0, 0, 0);
            // Every step here gets an equal share of the time (11 steps at 1/11 each for the
            // default vibrato), whereas DOTween gives successive punch and shake steps growing,
            // unequal shares.
            durations = Equal(offsets.Length);
            return offsets;
        }

        internal static Vector3[] Shake(Vector3 strength, int vibrato, float randomness, bool fadeOut, out float[] durations)
        {
            if (randomness < 0) randomness = 0;
            if (randomness > 180) randomness = 180;
            int count = Math.Max(2, vibrato);
            var offsets = new Vector3[count + 1];
            double angle;
            lock (random) angle = random.NextDouble() * 360;
            for (int i = 0; i < count; i++)
            {
                double turn, z;
                lock (random)
                {
                    turn = 180 + (random.NextDouble() * 2 - 1) * randomness;
                    z = random.NextDouble() * 2 - 1;
                }
                if (i > 0) angle += turn;
                double rad = angle * Math.PI / 180;
                float decay = fadeOut ? (float)(count - i) / count : 1;
                offsets[i] = new Vector3(
                    (float)(strength.x * Math.Cos(rad)) * decay,
                    (float)(strength.y * Math.Sin(rad)) * decay,
                    (float)(strength.z * z) * decay);
            }
            offsets[count] = new Vector3(0, 0, 0);
            durations = Equal(offsets.Length);
            return offsets;
        }

        static float[] Equal(int n)
        {
            var d = new float[n];
            for (int i = 0; i < n; i++) d[i] = 1f / n;
            return d;
        }
    }
}
