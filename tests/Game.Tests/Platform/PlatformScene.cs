using System;
using System.Collections.Generic;
using System.IO;
using ElviLix;
using UnityEngine;

namespace Game.Tests.Platform
{
    // A fresh host on a temp folder for the platform tests, the statics the platform code keeps between
    // runs cleared, and the SDK host joined as GameLoading.Awake joins it.
    internal static class PlatformScene
    {
        const string SentLine = "sdk send. strJson : , ";

        static string s_Dir;

        public static string Fresh()
        {
            Host.Reset();
            if (s_Dir != null)
            {
                try { Directory.Delete(s_Dir, true); } catch (Exception) { }
            }
            string dir = Path.Combine(Path.GetTempPath(), "platform" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Host.SetPaths(dir, dir, dir, dir);
            s_Dir = dir;
            SandyLuaUtil._cachePath = string.Empty;
            SDK.instance = null;
            GameLoading.instance = null;
            SandyCore.game = new SandyGame();
            return dir;
        }

        // GameLoading.Awake's join: the proxy manager (SimpleSDK off the phone), then the "sdk" object.
        public static SDK Sdk()
        {
            SDKProxyManager.Initialize();
            return new GameObject("sdk").AddComponent<SDK>();
        }

        // Every message the code handed to the SDK, in order (SDKProxyManager.Send logs each in full).
        public static List<JsonObject> Sent()
        {
            List<JsonObject> sent = new List<JsonObject>();
            lock (Host.Log)
            {
                foreach (string line in Host.Log)
                {
                    if (line.StartsWith(SentLine, StringComparison.Ordinal))
                    {
                        sent.Add(new JsonObject(line.Substring(SentLine.Length)));
                    }
                }
            }
            return sent;
        }

        public static JsonObject LastSent(string eventName)
        {
            List<JsonObject> sent = Sent();
            for (int i = sent.Count - 1; i >= 0; i--)
            {
                if (sent[i].GetString("eventName") == eventName)
                {
                    return sent[i].GetJsonObject("eventData");
                }
            }
            return null;
        }

        // The app events of these names, as SandyCore.game delivers them to a listener.
        public static List<SandyEvent> Listen(params string[] names)
        {
            List<SandyEvent> got = new List<SandyEvent>();
            foreach (string n in names)
            {
                SandyCore.game.addEventListener(n, e => got.Add(e), "test_" + n);
            }
            return got;
        }

        // Frames until done: at least minFrames, and then up to 20 s of real time, so that a busy
        // machine gives the background threads time (as NetScene.Until).
        public static List<string> Exceptions()
        {
            lock (Host.Log)
            {
                return Host.Log.FindAll(l => l.StartsWith("[Exception]", StringComparison.Ordinal));
            }
        }
    }
}
