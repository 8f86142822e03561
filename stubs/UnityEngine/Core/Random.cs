// Stand-in of Unity's Random: a seeded generator with Unity's ranges (int max exclusive, float max inclusive).
using System;

namespace UnityEngine
{
    public class Random
    {
        static System.Random s_Rng = new System.Random();

        public struct State { internal int seed; }

        public static float value { get { lock (s_Rng) return (float)s_Rng.NextDouble(); } }
        public static float Range(float min, float max) => min + (max - min) * value;
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            lock (s_Rng) return s_Rng.Next(min, max);
        }
    }
}
