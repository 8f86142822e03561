using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using LoopbackServer;
using UnityEngine;

namespace Game.Tests.Network
{
    // A fresh host on a temp folder for the network tests, the singletons the network code keeps
    // between runs cleared, GameMain on its object as scene "main" holds it (its Awake makes the event
    // hub, the worker threads and the log files; its Update runs the timers), and the loopback server.
    // Each test class of this part: the sockets and worker threads are let go after each test.
    public abstract class NetTest : IDisposable
    {
        public void Dispose() { NetScene.End(); }
    }

    internal static class NetScene
    {
        public static string Fresh()
        {
            Host.Reset();
            string dir = Path.Combine(Path.GetTempPath(), "net" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Host.SetPaths(dir, dir, dir, dir);
            SandyLuaUtil._cachePath = string.Empty;
            End();
            SandyCore.game = null;
            SandyCore.instance.modelLocator = null;
            TimeManager.isPauseGame = false;
            TaskManager.singleton = null;
            SandyPopupwinManager.confirmPopContainer = null;
            WriteLog.unRegisterLogCallback();
            Clear(typeof(TimeManager), "_instance", null);
            Clear(typeof(WriteLog), "running", false);
            Clear(typeof(GameModelLocator), "s_instance", null);
            Clear(typeof(SandyModelLocator), "inited", false);
            new GameObject("GameMain").AddComponent<GameMain>();
            return dir;
        }

        // Lets go of what a network test leaves running: the game and chat sockets with their threads,
        // and the worker threads of ThreadManager (log writers, http sender, unzip and download pools),
        // so that neither the next test nor another part's tests meet them.
        public static void End()
        {
            if (SandyCore.mainSocketManager != null) SandyCore.mainSocketManager.Dispose();
            if (SandyCore.chatSocketManager != null) SandyCore.chatSocketManager.Dispose();
            SandyCore.mainSocketManager = null;
            SandyCore.chatSocketManager = null;
            ThreadManager.Instance().close();
            Clear(typeof(ThreadManager), "sinstance", null);
            Clear(typeof(ThreadManager), "inited", false);
        }

        static void Clear(Type t, string field, object value)
        {
            t.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        // The server on an www folder of its own, trusted for HTTPS.
        public static GameServer Server(string dir)
        {
            string www = Path.Combine(dir, "www");
            Directory.CreateDirectory(www);
            GameServer s = GameServer.Start(www);
            Host.TrustedCertificate = s.Certificate;
            return s;
        }

        // The app events of these names, as SandyCore.game delivers them.
        public static List<SandyEvent> Listen(params string[] names)
        {
            List<SandyEvent> got = new List<SandyEvent>();
            foreach (string n in names)
            {
                SandyCore.game.addEventListener(n, e => got.Add(e), "test");
            }
            return got;
        }

        // Frames until done: at least 600, and then up to 20 s of real time, so that a busy machine
        // gives the threads and sockets time.
        public static bool Logged(string text)
        {
            lock (Host.Log) return Host.Log.Exists(l => l.Contains(text));
        }
    }
}
