// Stand-in of Unity's Random: a seeded generator with Unity's ranges (int max exclusive, float max inclusive).
using System;

namespace UnityEngine
{
    public class Random
    {
        static System.Random s_Rng = new System.Random();
        static int s_Seed;

        public struct State { internal int seed; }

        public static int seed { get => s_Seed; set => InitState(value); }
        public static void InitState(int seed) { s_Seed = seed; s_Rng = new System.Random(seed); }
        public static State state { get => new State { seed = s_Seed }; set => InitState(value.seed); }

        public static float value { get { lock (s_Rng) return (float)s_Rng.NextDouble(); } }
        public static float Range(float min, float max) => min + (max - min) * value;
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            lock (s_Rng) return s_Rng.Next(min, max);
        }
        public static Vector2 insideUnitCircle
        {
            get { float a = value * Mathf.PI * 2f, r = Mathf.Sqrt(value); return new Vector2(Mathf.Cos(a) * r, Mathf.Sin(a) * r); }
        }
        public static Vector3 onUnitSphere
        {
            get
            {
                float z = Range(-1f, 1f), a = value * Mathf.PI * 2f, r = Mathf.Sqrt(1f - z * z);
                return new Vector3(r * Mathf.Cos(a), r * Mathf.Sin(a), z);
            }
        }
        public static Vector3 insideUnitSphere => onUnitSphere * (float)Math.Pow(value, 1.0 / 3.0);
        public static Quaternion rotation => Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f));
        public static Quaternion rotationUniform => rotation;
        public static Color ColorHSV() => ColorHSV(0f, 1f, 0f, 1f, 0f, 1f, 1f, 1f);
        public static Color ColorHSV(float hueMin, float hueMax) => ColorHSV(hueMin, hueMax, 0f, 1f, 0f, 1f, 1f, 1f);
        public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax, float alphaMin = 1f, float alphaMax = 1f)
        {
            var c = Color.HSVToRGB(Range(hueMin, hueMax), Range(saturationMin, saturationMax), Range(valueMin, valueMax));
            c.a = Range(alphaMin, alphaMax);
            return c;
        }
    }
}
