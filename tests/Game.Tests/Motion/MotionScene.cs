using System;
using System.IO;
using System.Reflection;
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

        // The UI root of scene "main" with the popup containers built from the shipped game/Resources (the popup
        // manager, a singleton that outlives Host.Reset, is made again for this world).
        public static GameObject UIRoot()
        {
            typeof(SandyPopupwinManager).GetField("sinstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            SandyPopupwinManager.popwinContainer = null;
            SandyPopupwinManager.confirmPopContainer = null;
            for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            {
                if (File.Exists(Path.Combine(d.FullName, "Game.sln"))) Host.ResourcesPath = Path.Combine(d.FullName, "game", "Resources");
            }
            var root = new GameObject("UI Root", typeof(RectTransform));
            SandyCore.uiRoot = root.AddComponent<SandyUIRoot>();
            Host.Run(1, Dt);
            return root;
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
