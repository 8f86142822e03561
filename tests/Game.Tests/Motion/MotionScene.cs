using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests.Motion
{
    // Start of every motion test: a fresh host world whose application paths point at a new temp folder.
    internal static class MotionScene
    {
        public const float Dt = 0.05f;

        public static string Begin()
        {
            Host.Reset();
            string dir = Path.Combine(Path.GetTempPath(), "motion-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Host.SetPaths(dir, Path.Combine(dir, "StreamingAssets"), Path.Combine(dir, "persistent"), Path.Combine(dir, "cache"));
            Host.ResourcesPath = null;   // Resources.Load reads <temp>/Resources
            return dir;
        }

        // Runs frames of Dt until seconds of game time have passed since the call.
        public static void Seconds(float seconds)
        {
            Host.Run(Mathf.RoundToInt(seconds / Dt), Dt);
        }

        public static void Near(float expected, float actual, float tolerance = 0.02f)
        {
            Assert.InRange(actual, expected - tolerance, expected + tolerance);
        }

        public static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.02f)
        {
            Assert.True(Vector3.Distance(expected, actual) <= tolerance, "expected " + expected + " got " + actual);
        }
    }
}
