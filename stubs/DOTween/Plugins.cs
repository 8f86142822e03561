// Stand-in of DOTween's tween plugins and their options (DG.Tweening.Plugins.Core,
// DG.Tweening.Plugins.Options): how each value type goes from its start to its end value.
using System;
using System.Text;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Plugins.Core.PathCore;
using UnityEngine;

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { public bool snapping; }
    public struct RectOptions { public bool snapping; }
    public struct VectorOptions { public AxisConstraint axisConstraint; public bool snapping; }
    public struct ColorOptions { public bool alphaOnly; }
    public struct QuaternionOptions { public RotateMode rotateMode; public AxisConstraint axisConstraint; public Vector3 up; }

    public struct StringOptions
    {
        public bool richTextEnabled;
        public ScrambleMode scrambleMode;
        public char[] scrambledChars;
    }

    /// <summary>Punch and shake tweens: offsets from the start value, each reached after its share of the time.</summary>
    public struct Vector3ArrayOptions
    {
        public AxisConstraint axisConstraint;
        public bool snapping;
        internal float[] durations;
    }

    public struct PathOptions
    {
        public PathMode mode;
        public OrientType orientType;
        public AxisConstraint lockPositionAxis;
        public AxisConstraint lockRotationAxis;
        public bool isClosedPath;
        public Vector3 lookAtPosition;
        public Transform lookAtTransform;
        public float lookAhead;
        public bool hasCustomForwardDirection;
        public Quaternion forward;
        public bool useLocalPosition;
        public Transform target;
        public Vector3 up;
        internal int lastWaypoint;
    }
}

namespace DG.Tweening.Plugins.Core
{
    internal abstract class ABSTweenPlugin<T1, T2, TPlugOptions> where TPlugOptions : struct
    {
        internal virtual void Init(TweenerCore<T1, T2, TPlugOptions> t) { }
        internal abstract T2 ConvertToStartValue(TweenerCore<T1, T2, TPlugOptions> t, T1 value);
        internal abstract void SetRelativeEndValue(TweenerCore<T1, T2, TPlugOptions> t);
        internal abstract void SetChangeValue(TweenerCore<T1, T2, TPlugOptions> t);
        /// <summary>Sets the value at an eased factor (plus whole runs for Incremental loops).</summary>
        internal abstract void Apply(TweenerCore<T1, T2, TPlugOptions> t, float eased, int incremental);
    }

    internal static class PluginMath
    {
        internal static float Snap(float v, bool snapping)
        {
            return snapping ? (float)Math.Round(v) : v;
        }

        internal static bool Has(AxisConstraint c, AxisConstraint axis)
        {
            return c == AxisConstraint.None || c == axis;
        }

        internal static float WrapAngle(float a)
        {
            a %= 360;
            if (a > 180) a -= 360;
            if (a < -180) a += 360;
            return a;
        }

        internal static Vector3 Lerp(Vector3 a, Vector3 b, float k)
        {
            return new Vector3(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k);
        }

        internal static Vector3 Add(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        internal static Vector3 Sub(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        internal static Vector3 Mul(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }

        /// <summary>Spherical interpolation along the shortest arc; k beyond 0..1 goes on along the same arc.</summary>
        internal static Quaternion Slerp(Quaternion a, Quaternion b, float k)
        {
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0)
            {
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
                dot = -dot;
            }
            if (dot > 0.9995f)
            {
                var q = new Quaternion(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k, a.w + (b.w - a.w) * k);
                return Normalize(q);
            }
            double theta = Math.Acos(Math.Min(1, dot));
            double sin = Math.Sin(theta);
            float wa = (float)(Math.Sin((1 - k) * theta) / sin);
            float wb = (float)(Math.Sin(k * theta) / sin);
            return Normalize(new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb));
        }

        internal static Quaternion Normalize(Quaternion q)
        {
            float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            if (m <= 0) return new Quaternion(0, 0, 0, 1);
            return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }

        /// <summary>The rotation whose forward (z) axis points along dir, with its up axis towards up.</summary>
        internal static Quaternion LookRotation(Vector3 dir, Vector3 up)
        {
            Vector3 f = Normalized(dir);
            if (f.x == 0 && f.y == 0 && f.z == 0) return new Quaternion(0, 0, 0, 1);
            Vector3 r = Cross(up, f);
            if (r.x * r.x + r.y * r.y + r.z * r.z < 1e-10f) r = Cross(new Vector3(0, 0, 1), f);
            if (r.x * r.x + r.y * r.y + r.z * r.z < 1e-10f) r = Cross(new Vector3(1, 0, 0), f);
            r = Normalized(r);
            Vector3 u = Cross(f, r);
            // Rotation matrix with columns r, u, f.
            float m00 = r.x, m01 = u.x, m02 = f.x;
            float m10 = r.y, m11 = u.y, m12 = f.y;
            float m20 = r.z, m21 = u.z, m22 = f.z;
            float trace = m00 + m11 + m22;
            float x, y, z, w;
            if (trace > 0)
            {
                float s = (float)Math.Sqrt(trace + 1) * 2;
                w = 0.25f * s;
                x = (m21 - m12) / s;
                y = (m02 - m20) / s;
                z = (m10 - m01) / s;
            }
            else if (m00 > m11 && m00 > m22)
            {
                float s = (float)Math.Sqrt(1 + m00 - m11 - m22) * 2;
                w = (m21 - m12) / s;
                x = 0.25f * s;
                y = (m01 + m10) / s;
                z = (m02 + m20) / s;
            }
            else if (m11 > m22)
            {
                float s = (float)Math.Sqrt(1 + m11 - m00 - m22) * 2;
                w = (m02 - m20) / s;
                x = (m01 + m10) / s;
                y = 0.25f * s;
                z = (m12 + m21) / s;
            }
            else
            {
                float s = (float)Math.Sqrt(1 + m22 - m00 - m11) * 2;
                w = (m10 - m01) / s;
                x = (m02 + m20) / s;
                y = (m12 + m21) / s;
                z = 0.25f * s;
            }
            return Normalize(new Quaternion(x, y, z, w));
        }

        internal static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        internal static Vector3 Normalized(Vector3 v)
        {
            float m = (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
            if (m < 1e-6f) return new Vector3(0, 0, 0);
            return new Vector3(v.x / m, v.y / m, v.z / m);
        }
    }

    internal sealed class FloatPlugin : ABSTweenPlugin<float, float, FloatOptions>
    {
        internal static readonly FloatPlugin Instance = new FloatPlugin();
        internal override float ConvertToStartValue(TweenerCore<float, float, FloatOptions> t, float value) { return value; }
        internal override void SetRelativeEndValue(TweenerCore<float, float, FloatOptions> t) { t.endValue = t.startValue + t.endValue; }
        internal override void SetChangeValue(TweenerCore<float, float, FloatOptions> t) { t.changeValue = t.endValue - t.startValue; }
        internal override void Apply(TweenerCore<float, float, FloatOptions> t, float eased, int incremental)
        {
            t.setter(PluginMath.Snap(t.startValue + t.changeValue * (eased + incremental), t.plugOptions.snapping));
        }
    }

    internal sealed class Vector2Plugin : ABSTweenPlugin<Vector2, Vector2, VectorOptions>
    {
        internal static readonly Vector2Plugin Instance = new Vector2Plugin();
        internal override Vector2 ConvertToStartValue(TweenerCore<Vector2, Vector2, VectorOptions> t, Vector2 value) { return value; }
        internal override void SetRelativeEndValue(TweenerCore<Vector2, Vector2, VectorOptions> t)
        {
            t.endValue = new Vector2(t.startValue.x + t.endValue.x, t.startValue.y + t.endValue.y);
        }
        internal override void SetChangeValue(TweenerCore<Vector2, Vector2, VectorOptions> t)
        {
            t.changeValue = new Vector2(t.endValue.x - t.startValue.x, t.endValue.y - t.startValue.y);
        }
        internal override void Apply(TweenerCore<Vector2, Vector2, VectorOptions> t, float eased, int incremental)
        {
            VectorOptions o = t.plugOptions;
            float k = eased + incremental;
            Vector2 v = o.axisConstraint == AxisConstraint.None ? t.startValue : t.getter();
            if (PluginMath.Has(o.axisConstraint, AxisConstraint.X)) v.x = PluginMath.Snap(t.startValue.x + t.changeValue.x * k, o.snapping);
            if (PluginMath.Has(o.axisConstraint, AxisConstraint.Y)) v.y = PluginMath.Snap(t.startValue.y + t.changeValue.y * k, o.snapping);
            t.setter(v);
        }
    }

    internal sealed class Vector3Plugin : ABSTweenPlugin<Vector3, Vector3, VectorOptions>
    {
        internal static readonly Vector3Plugin Instance = new Vector3Plugin();
        internal override Vector3 ConvertToStartValue(TweenerCore<Vector3, Vector3, VectorOptions> t, Vector3 value) { return value; }
        internal override void SetRelativeEndValue(TweenerCore<Vector3, Vector3, VectorOptions> t) { t.endValue = PluginMath.Add(t.startValue, t.endValue); }
        internal override void SetChangeValue(TweenerCore<Vector3, Vector3, VectorOptions> t) { t.changeValue = PluginMath.Sub(t.endValue, t.startValue); }
        internal override void Apply(TweenerCore<Vector3, Vector3, VectorOptions> t, float eased, int incremental)
        {
            VectorOptions o = t.plugOptions;
            float k = eased + incremental;
            Vector3 v = o.axisConstraint == AxisConstraint.None ? t.startValue : t.getter();
            if (PluginMath.Has(o.axisConstraint, AxisConstraint.X)) v.x = PluginMath.Snap(t.startValue.x + t.changeValue.x * k, o.snapping);
            if (PluginMath.Has(o.axisConstraint, AxisConstraint.Y)) v.y = PluginMath.Snap(t.startValue.y + t.changeValue.y * k, o.snapping);
            if (PluginMath.Has(o.axisConstraint, AxisConstraint.Z)) v.z = PluginMath.Snap(t.startValue.z + t.changeValue.z * k, o.snapping);
            t.setter(v);
        }
    }

    internal sealed class ColorPlugin : ABSTweenPlugin<Color, Color, ColorOptions>
    {
        internal static readonly ColorPlugin Instance = new ColorPlugin();
        internal override Color ConvertToStartValue(TweenerCore<Color, Color, ColorOptions> t, Color value) { return value; }
        internal override void SetRelativeEndValue(TweenerCore<Color, Color, ColorOptions> t)
        {
            Color s = t.startValue, e = t.endValue;
            t.endValue = new Color(s.r + e.r, s.g + e.g, s.b + e.b, s.a + e.a);
        }
        internal override void SetChangeValue(TweenerCore<Color, Color, ColorOptions> t)
        {
            Color s = t.startValue, e = t.endValue;
            t.changeValue = new Color(e.r - s.r, e.g - s.g, e.b - s.b, e.a - s.a);
        }
        internal override void Apply(TweenerCore<Color, Color, ColorOptions> t, float eased, int incremental)
        {
            float k = eased + incremental;
            Color s = t.startValue, c = t.changeValue;
            if (t.plugOptions.alphaOnly)
            {
                Color cur = t.getter();
                cur.a = s.a + c.a * k;
                t.setter(cur);
                return;
            }
            t.setter(new Color(s.r + c.r * k, s.g + c.g * k, s.b + c.b * k, s.a + c.a * k));
        }
    }

    internal sealed class RectPlugin : ABSTweenPlugin<Rect, Rect, RectOptions>
    {
        internal static readonly RectPlugin Instance = new RectPlugin();
        internal override Rect ConvertToStartValue(TweenerCore<Rect, Rect, RectOptions> t, Rect value) { return value; }
        internal override void SetRelativeEndValue(TweenerCore<Rect, Rect, RectOptions> t)
        {
            Rect s = t.startValue, e = t.endValue;
            t.endValue = new Rect(s.x + e.x, s.y + e.y, s.width + e.width, s.height + e.height);
        }
        internal override void SetChangeValue(TweenerCore<Rect, Rect, RectOptions> t)
        {
            Rect s = t.startValue, e = t.endValue;
            t.changeValue = new Rect(e.x - s.x, e.y - s.y, e.width - s.width, e.height - s.height);
        }
        internal override void Apply(TweenerCore<Rect, Rect, RectOptions> t, float eased, int incremental)
        {
            float k = eased + incremental;
            bool sn = t.plugOptions.snapping;
            Rect s = t.startValue, c = t.changeValue;
            t.setter(new Rect(PluginMath.Snap(s.x + c.x * k, sn), PluginMath.Snap(s.y + c.y * k, sn),
                PluginMath.Snap(s.width + c.width * k, sn), PluginMath.Snap(s.height + c.height * k, sn)));
        }
    }

    /// <summary>Rotations: the values are Euler angles, the target's value a Quaternion.</summary>
    internal sealed class QuaternionPlugin : ABSTweenPlugin<Quaternion, Vector3, QuaternionOptions>
    {
        internal static readonly QuaternionPlugin Instance = new QuaternionPlugin();

        internal override Vector3 ConvertToStartValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t, Quaternion value)
        {
            return value.eulerAngles;
        }

        internal override void SetRelativeEndValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t)
        {
            t.endValue = PluginMath.Add(t.startValue, t.endValue);
        }

        internal override void SetChangeValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t)
        {
            QuaternionOptions o = t.plugOptions;
            if (o.rotateMode == RotateMode.WorldAxisAdd || o.rotateMode == RotateMode.LocalAxisAdd)
            {
                // The end value is the rotation to add; relative or not makes no difference.
                t.changeValue = t.isRelative ? PluginMath.Sub(t.endValue, t.startValue) : t.endValue;
                return;
            }
            Vector3 d = PluginMath.Sub(t.endValue, t.startValue);
            if (o.rotateMode == RotateMode.Fast && !t.isRelative)
            {
                d = new Vector3(PluginMath.WrapAngle(d.x), PluginMath.WrapAngle(d.y), PluginMath.WrapAngle(d.z));
            }
            t.changeValue = d;
        }

        internal override void Apply(TweenerCore<Quaternion, Vector3, QuaternionOptions> t, float eased, int incremental)
        {
            QuaternionOptions o = t.plugOptions;
            float k = eased + incremental;
            Vector3 s = t.startValue, c = t.changeValue;
            switch (o.rotateMode)
            {
                case RotateMode.WorldAxisAdd:
                    t.setter(Quaternion.Euler(PluginMath.Mul(c, k)) * Quaternion.Euler(s));
                    return;
                case RotateMode.LocalAxisAdd:
                    t.setter(Quaternion.Euler(s) * Quaternion.Euler(PluginMath.Mul(c, k)));
                    return;
                case RotateMode.Fast:
                    // In this case the stub slerps from the start rotation to start plus change
                    // along the shortest arc. DOTween instead adds the eased Euler change to the
                    // start angles and converts the result with Quaternion.Euler, as this method
                    // does below for the other rotate modes.
                    if (!t.isRelative && incremental == 0 && o.axisConstraint == AxisConstraint.None)
                    {
                        t.setter(PluginMath.Slerp(Quaternion.Euler(s), Quaternion.Euler(PluginMath.Add(s, c)), eased));
                        return;
                    }
                    break;
            }
            Vector3 e = PluginMath.Add(s, PluginMath.Mul(c, k));
            if (o.axisConstraint != AxisConstraint.None)
            {
                Vector3 cur = t.getter().eulerAngles;
                if (!PluginMath.Has(o.axisConstraint, AxisConstraint.X)) e.x = cur.x;
                if (!PluginMath.Has(o.axisConstraint, AxisConstraint.Y)) e.y = cur.y;
                if (!PluginMath.Has(o.axisConstraint, AxisConstraint.Z)) e.z = cur.z;
            }
            t.setter(Quaternion.Euler(e));
        }
    }

    /// <summary>Text that is typed in: the end text replaces the start text one character at a time.</summary>
    internal sealed class StringPlugin : ABSTweenPlugin<string, string, StringOptions>
    {
        internal static readonly StringPlugin Instance = new StringPlugin();
        static readonly System.Random scrambleRandom = new System.Random(12345);
        const string Upper = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        const string Lower = "abcdefghijklmnopqrstuvwxyz";
        const string Numerals = "0123456789";

        internal override string ConvertToStartValue(TweenerCore<string, string, StringOptions> t, string value) { return value ?? ""; }
        internal override void SetRelativeEndValue(TweenerCore<string, string, StringOptions> t) { t.endValue = t.startValue + t.endValue; }
        internal override void SetChangeValue(TweenerCore<string, string, StringOptions> t) { t.changeValue = t.endValue; }

        internal override void Apply(TweenerCore<string, string, StringOptions> t, float eased, int incremental)
        {
            string start = t.startValue ?? "";
            string end = t.endValue ?? "";
            StringOptions o = t.plugOptions;
            if (eased >= 1)
            {
                t.setter(end);
                return;
            }
            if (eased < 0) eased = 0;
            var sb = new StringBuilder();
            int visible = o.richTextEnabled ? VisibleLength(end) : end.Length;
            int shown = (int)Math.Round(visible * eased);
            if (o.richTextEnabled) AppendRich(sb, end, shown);
            else sb.Append(end, 0, shown);
            if (o.scrambleMode != ScrambleMode.None)
            {
                string chars = ScrambleChars(o);
                // Each placeholder is drawn on its own from one System.Random with a fixed seed,
                // shared by all string tweens. So for the same calls, the scramble characters come
                // out the same from one run of the program to the next. DOTween picks its scramble
                // characters with UnityEngine.Random instead.
                for (int i = shown; i < visible; i++) sb.Append(chars[scrambleRandom.Next(chars.Length)]);
            }
            else if (start.Length > shown)
            {
                sb.Append(start, shown, start.Length - shown);
            }
            t.setter(sb.ToString());
        }

        static string ScrambleChars(StringOptions o)
        {
            switch (o.scrambleMode)
            {
                case ScrambleMode.Uppercase: return Upper;
                case ScrambleMode.Lowercase: return Lower;
                case ScrambleMode.Numerals: return Numerals;
                case ScrambleMode.Custom:
                    if (o.scrambledChars != null && o.scrambledChars.Length > 0) return new string(o.scrambledChars);
                    return Upper + Lower + Numerals;
                default: return Upper + Lower + Numerals;
            }
        }

        static int TagEnd(string s, int i)
        {
            if (s[i] != '<') return -1;
            int close = s.IndexOf('>', i + 1);
            if (close < 0) return -1;
            string inner = s.Substring(i + 1, close - i - 1);
            if (inner.Length == 0 || inner.IndexOf('<') >= 0) return -1;
            return close;
        }

        static int VisibleLength(string s)
        {
            int n = 0;
            for (int i = 0; i < s.Length; i++)
            {
                int end = TagEnd(s, i);
                if (end >= 0) { i = end; continue; }
                n++;
            }
            return n;
        }

        // The first `shown` visible characters with their tags; tags left open are closed.
        static void AppendRich(StringBuilder sb, string s, int shown)
        {
            var open = new System.Collections.Generic.List<string>();
            int n = 0;
            for (int i = 0; i < s.Length && n < shown; i++)
            {
                int end = TagEnd(s, i);
                if (end >= 0)
                {
                    string tag = s.Substring(i, end - i + 1);
                    sb.Append(tag);
                    string inner = tag.Substring(1, tag.Length - 2);
                    if (inner.StartsWith("/"))
                    {
                        if (open.Count > 0) open.RemoveAt(open.Count - 1);
                    }
                    else
                    {
                        int cut = inner.IndexOfAny(new[] { '=', ' ' });
                        open.Add(cut < 0 ? inner : inner.Substring(0, cut));
                    }
                    i = end;
                    continue;
                }
                sb.Append(s[i]);
                n++;
            }
            for (int i = open.Count - 1; i >= 0; i--) sb.Append("</").Append(open[i]).Append('>');
        }
    }

    /// <summary>Punch and shake: the value runs through offsets from its start and back to it.</summary>
    internal sealed class Vector3ArrayPlugin : ABSTweenPlugin<Vector3, Vector3[], Vector3ArrayOptions>
    {
        internal static readonly Vector3ArrayPlugin Instance = new Vector3ArrayPlugin();

        internal override Vector3[] ConvertToStartValue(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t, Vector3 value)
        {
            return new[] { value };
        }

        internal override void SetRelativeEndValue(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t) { }
        internal override void SetChangeValue(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t) { t.changeValue = t.endValue; }

        internal override void Apply(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t, float eased, int incremental)
        {
            Vector3 start = t.startValue[0];
            Vector3[] offsets = t.changeValue;
            float[] durations = t.plugOptions.durations;
            if (eased < 0) eased = 0;
            if (eased > 1) eased = 1;
            Vector3 offset = new Vector3(0, 0, 0);
            if (offsets != null && offsets.Length > 0 && eased >= 1)
            {
                offset = offsets[offsets.Length - 1];
            }
            else if (offsets != null && offsets.Length > 0)
            {
                float at = 0;
                Vector3 prev = new Vector3(0, 0, 0);
                offset = offsets[offsets.Length - 1];
                for (int i = 0; i < offsets.Length; i++)
                {
                    float d = durations != null && i < durations.Length ? durations[i] : 1f / offsets.Length;
                    if (eased <= at + d || i == offsets.Length - 1)
                    {
                        float k = d > 0 ? (eased - at) / d : 1;
                        if (k > 1) k = 1;
                        offset = PluginMath.Lerp(prev, offsets[i], k);
                        break;
                    }
                    at += d;
                    prev = offsets[i];
                }
            }
            Vector3ArrayOptions o = t.plugOptions;
            Vector3 v = o.axisConstraint == AxisConstraint.None ? start : t.getter();
            if (PluginMath.Has(o.axisConstraint, AxisConstraint.X)) v.x = PluginMath.Snap(start.x + offset.x, o.snapping);
            if (PluginMath.Has(o.axisConstraint, AxisConstraint.Y)) v.y = PluginMath.Snap(start.y + offset.y, o.snapping);
            if (PluginMath.Has(o.axisConstraint, AxisConstraint.Z)) v.z = PluginMath.Snap(start.z + offset.z, o.snapping);
            t.setter(v);
        }
    }

    /// <summary>Paths: the target moves along the path at a constant speed and may turn along it.</summary>
    internal sealed class PathPlugin : ABSTweenPlugin<Vector3, Path, PathOptions>
    {
        internal static readonly PathPlugin Instance = new PathPlugin();

        internal override void Init(TweenerCore<Vector3, Path, PathOptions> t)
        {
            t.plugOptions.up = new Vector3(0, 1, 0);
            t.plugOptions.lookAhead = 0.01f;
            t.plugOptions.lastWaypoint = -1;
        }

        internal override Path ConvertToStartValue(TweenerCore<Vector3, Path, PathOptions> t, Vector3 value)
        {
            t.endValue.isClosed = t.plugOptions.isClosedPath;
            t.endValue.Build(value, false);
            return t.endValue;
        }

        internal override void SetRelativeEndValue(TweenerCore<Vector3, Path, PathOptions> t)
        {
            Path p = t.endValue;
            p.Build(p.startPoint, true);
        }

        internal override void SetChangeValue(TweenerCore<Vector3, Path, PathOptions> t) { t.changeValue = t.endValue; }

        internal override void Apply(TweenerCore<Vector3, Path, PathOptions> t, float eased, int incremental)
        {
            Path path = t.endValue;
            if (path == null || path.points == null) return;
            PathOptions o = t.plugOptions;
            float perc = eased < 0 ? 0 : eased > 1 ? 1 : eased;
            Vector3 pos = path.GetPoint(perc);
            if (o.lockPositionAxis != AxisConstraint.None)
            {
                Vector3 cur = t.getter();
                if ((o.lockPositionAxis & AxisConstraint.X) != 0) pos.x = cur.x;
                if ((o.lockPositionAxis & AxisConstraint.Y) != 0) pos.y = cur.y;
                if ((o.lockPositionAxis & AxisConstraint.Z) != 0) pos.z = cur.z;
            }
            t.setter(pos);
            if (o.orientType != OrientType.None && o.mode != PathMode.Ignore && o.target != null) Orient(t, path, perc, pos);
            int wp = path.WaypointAt(perc);
            if (wp != t.plugOptions.lastWaypoint)
            {
                t.plugOptions.lastWaypoint = wp;
                if (t.onWaypointChange != null) t.onWaypointChange(wp);
            }
        }

        static void Orient(TweenerCore<Vector3, Path, PathOptions> t, Path path, float perc, Vector3 pos)
        {
            PathOptions o = t.plugOptions;
            Vector3 lookAt;
            switch (o.orientType)
            {
                case OrientType.LookAtPosition:
                    lookAt = o.lookAtPosition;
                    break;
                case OrientType.LookAtTransform:
                    if (o.lookAtTransform == null) return;
                    lookAt = o.lookAtTransform.position;
                    break;
                default:
                {
                    float ahead = o.lookAhead > 0 ? o.lookAhead : 0.0001f;
                    if (perc + ahead <= 1 || path.isClosed)
                    {
                        float p2 = perc + ahead;
                        if (p2 > 1) p2 -= 1;
                        lookAt = path.GetPoint(p2);
                    }
                    else
                    {
                        // At the end of an open path: keep the direction of the last stretch.
                        Vector3 back = path.GetPoint(Math.Max(0, perc - ahead));
                        lookAt = PluginMath.Add(pos, PluginMath.Sub(pos, back));
                    }
                    break;
                }
            }
            Vector3 dir = PluginMath.Sub(lookAt, pos);
            if (dir.x == 0 && dir.y == 0 && dir.z == 0) return;
            Quaternion rot;
            switch (o.mode)
            {
                case PathMode.TopDown2D:
                    rot = Quaternion.Euler(new Vector3(0, (float)(Math.Atan2(dir.x, dir.z) * 180 / Math.PI), 0));
                    break;
                case PathMode.Sidescroller2D:
                    rot = Quaternion.Euler(new Vector3(0, 0, (float)(Math.Atan2(dir.y, dir.x) * 180 / Math.PI)));
                    break;
                default:
                    rot = PluginMath.LookRotation(dir, o.up);
                    break;
            }
            if (o.hasCustomForwardDirection) rot = rot * o.forward;
            if (o.lockRotationAxis != AxisConstraint.None)
            {
                Vector3 e = rot.eulerAngles;
                Vector3 cur = o.useLocalPosition ? o.target.localEulerAngles : o.target.eulerAngles;
                if ((o.lockRotationAxis & AxisConstraint.X) != 0) e.x = cur.x;
                if ((o.lockRotationAxis & AxisConstraint.Y) != 0) e.y = cur.y;
                if ((o.lockRotationAxis & AxisConstraint.Z) != 0) e.z = cur.z;
                rot = Quaternion.Euler(e);
            }
            if (o.useLocalPosition) o.target.localRotation = rot;
            else o.target.rotation = rot;
        }
    }
}
