// Stand-in of DOTween's ease evaluation: the standard easing equations (Penner's), the flash eases, an
// AnimationCurve ease and a custom EaseFunction. Gives the eased factor (0 at the start, 1 at the end;
// Back and Elastic go beyond) for a time within a duration.
using System;
using UnityEngine;

namespace DG.Tweening.Core
{
    internal static class EaseManager
    {
        const float PiOver2 = (float)(Math.PI / 2);
        const float TwoPi = (float)(Math.PI * 2);

        internal static float Evaluate(Tween t, float time, float duration)
        {
            return Evaluate(t.easeType, t.customEase, t.easeCurve, time, duration, t.easeOvershootOrAmplitude, t.easePeriod);
        }

        internal static float Evaluate(Ease ease, EaseFunction custom, AnimationCurve curve, float time, float duration,
            float overshootOrAmplitude, float period)
        {
            if (duration <= 0) return 1;
            float t = time / duration;
            if (t < 0) t = 0;
            if (t > 1) t = 1;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - (float)Math.Cos(t * PiOver2);
                case Ease.OutSine: return (float)Math.Sin(t * PiOver2);
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1);
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return -t * (t - 2);
                case Ease.InOutQuad:
                    t *= 2;
                    if (t < 1) return 0.5f * t * t;
                    t -= 1;
                    return -0.5f * (t * (t - 2) - 1);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: t -= 1; return t * t * t + 1;
                case Ease.InOutCubic:
                    t *= 2;
                    if (t < 1) return 0.5f * t * t * t;
                    t -= 2;
                    return 0.5f * (t * t * t + 2);
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: t -= 1; return -(t * t * t * t - 1);
                case Ease.InOutQuart:
                    t *= 2;
                    if (t < 1) return 0.5f * t * t * t * t;
                    t -= 2;
                    return -0.5f * (t * t * t * t - 2);
                case Ease.InQuint: return t * t * t * t * t;
                case Ease.OutQuint: t -= 1; return t * t * t * t * t + 1;
                case Ease.InOutQuint:
                    t *= 2;
                    if (t < 1) return 0.5f * t * t * t * t * t;
                    t -= 2;
                    return 0.5f * (t * t * t * t * t + 2);
                case Ease.InExpo: return t == 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
                case Ease.OutExpo: return t == 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
                case Ease.InOutExpo:
                    if (t == 0) return 0;
                    if (t == 1) return 1;
                    t *= 2;
                    if (t < 1) return 0.5f * (float)Math.Pow(2, 10 * (t - 1));
                    return 0.5f * (2 - (float)Math.Pow(2, -10 * (t - 1)));
                case Ease.InCirc: return -((float)Math.Sqrt(1 - t * t) - 1);
                case Ease.OutCirc: t -= 1; return (float)Math.Sqrt(1 - t * t);
                case Ease.InOutCirc:
                    t *= 2;
                    if (t < 1) return -0.5f * ((float)Math.Sqrt(1 - t * t) - 1);
                    t -= 2;
                    return 0.5f * ((float)Math.Sqrt(1 - t * t) + 1);
                case Ease.InElastic: return InElastic(t, overshootOrAmplitude, period);
                case Ease.OutElastic: return 1 - InElastic(1 - t, overshootOrAmplitude, period);
                case Ease.InOutElastic:
                    if (t < 0.5f) return 0.5f * InElastic(t * 2, overshootOrAmplitude, period);
                    return 0.5f + 0.5f * (1 - InElastic(2 - t * 2, overshootOrAmplitude, period));
                case Ease.InBack: return t * t * ((overshootOrAmplitude + 1) * t - overshootOrAmplitude);
                case Ease.OutBack: t -= 1; return t * t * ((overshootOrAmplitude + 1) * t + overshootOrAmplitude) + 1;
                case Ease.InOutBack:
                {
                    float s = overshootOrAmplitude * 1.525f;
                    t *= 2;
                    if (t < 1) return 0.5f * (t * t * ((s + 1) * t - s));
                    t -= 2;
                    return 0.5f * (t * t * ((s + 1) * t + s) + 2);
                }
                case Ease.InBounce: return 1 - OutBounce(1 - t);
                case Ease.OutBounce: return OutBounce(t);
                case Ease.InOutBounce:
                    if (t < 0.5f) return 0.5f * (1 - OutBounce(1 - t * 2));
                    return 0.5f * OutBounce(t * 2 - 1) + 0.5f;
                case Ease.Flash: return Flash(t, t, overshootOrAmplitude, period);
                case Ease.InFlash: return Flash(t, t * t, overshootOrAmplitude, period);
                case Ease.OutFlash: return Flash(t, 1 - (1 - t) * (1 - t), overshootOrAmplitude, period);
                case Ease.InOutFlash: return Flash(t, t * t * (3 - 2 * t), overshootOrAmplitude, period);
                case Ease.INTERNAL_Zero: return 1;
                case Ease.INTERNAL_Custom:
                    if (custom != null) return custom(time, duration, overshootOrAmplitude, period);
                    if (curve != null) return curve.Evaluate(t);
                    return t;
                default:
                    // Unset: the default ease.
                    if (DOTween.defaultEaseType == Ease.Unset) return -t * (t - 2);
                    return Evaluate(DOTween.defaultEaseType, null, null, time, duration, overshootOrAmplitude, period);
            }
        }

        static float InElastic(float t, float amplitude, float period)
        {
            if (t <= 0) return 0;
            if (t >= 1) return 1;
            float p = period > 0 ? period : 0.3f;
            float a = amplitude;
            float s;
            if (a < 1)
            {
                a = 1;
                s = p / 4;
            }
            else
            {
                s = p / TwoPi * (float)Math.Asin(1 / a);
            }
            t -= 1;
            return -(a * (float)Math.Pow(2, 10 * t) * (float)Math.Sin((t - s) * TwoPi / p));
        }

        static float OutBounce(float t)
        {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }

        // Flash eases: the progress (given by its base curve) blinks back towards 0 a number of times
        // (overshootOrAmplitude, at least 1), and always ends at 1. period (-1 to 1) makes the blinks weaker
        // as the tween goes on (above 0) or stronger (below 0).
        static float Flash(float t, float progress, float flashes, float period)
        {
            if (t >= 1) return 1;
            int n = Math.Max(1, (int)Math.Round(flashes));
            // With n flashes the time splits into 2n halves: in each odd half this stub jumps to
            // progress × (1 − strength), which at full strength is 0, and in each even half it
            // shows the base curve. For n = 2, t = 0.3 gives half 1 (dimmed) and t = 0.6 gives
            // half 2 (base curve). DOTween's flash eases instead move linearly back and forth
            // within each step, without these jumps.
            int half = (int)(t * n * 2);
            if (half % 2 == 0) return progress;
            float strength = 1;
            if (period > 0) strength = 1 - Math.Min(1, period) * t;
            else if (period < 0) strength = 1 - Math.Min(1, -period) * (1 - t);
            return progress * (1 - strength);
        }
    }
}
