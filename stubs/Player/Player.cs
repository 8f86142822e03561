// Stand-in of the Unity player for this game: it does the host's part of a start and no more. It
// starts the game server stand-in (stubs/GameServer) on free loopback ports, lays out what ships with
// the game (game/: Resources with the AppConfig filled in for that server, StreamingAssets with the
// bundles and lua.zip), points Application's paths at it and at a writable cache folder, trusts the
// server's certificate, creates the boot scene objects that GameLoading finds by name, registers the
// builder of scene "main", and runs frames until Application.Quit or a frame limit. The log goes to
// the console as it is written; the server's requests and reports follow at the end.
//
//   dotnet run --project stubs/Player [-- --frames N] [--cache DIR] [--screen WxH] [--patch-version N]
//                                        [--carrier-network]
//     --frames N    frame limit (default 900, 30 s of game time at 30 frames a second)
//     --cache DIR   keep the cache (persistent data) in DIR across starts; by default every start
//                   is a first install in a new temporary folder
//     --screen WxH  screen size in pixels (default 1080x2160), which decides the letterbox bars
//     --patch-version N  the server publishes the patch manifest Patches.N.xml of its www folder as
//                   Patches.xml (default: Patches.xml as it is, version 2)
//     --carrier-network  the device is on a mobile (carrier) network instead of Wi-Fi, so a large
//                   download asks first
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using LoopbackServer;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    static readonly List<RectTransform> roots = new List<RectTransform>();
    static int describeIn = -1;
    static X509Certificate2 trusted;

    public static int Main(string[] args)
    {
        int frames = 900;
        string cache = null;
        int screenW = 1080, screenH = 2160;
        string patchVersion = null;
        bool carrier = false;
        for (int i = 0; i < args.Length; i++)
        {
            string a = args[i];
            string v = i + 1 < args.Length ? args[i + 1] : null;
            if (a == "--frames" && v != null) { frames = int.Parse(v); i++; }
            else if (a == "--cache" && v != null) { cache = Path.GetFullPath(v); i++; }
            else if (a == "--patch-version" && v != null) { patchVersion = v; i++; }
            else if (a == "--carrier-network") carrier = true;
            else if (a == "--screen" && v != null)
            {
                string[] wh = v.Split('x');
                screenW = int.Parse(wh[0]);
                screenH = int.Parse(wh[1]);
                i++;
            }
            else
            {
                Console.Error.WriteLine("usage: Player [--frames N] [--cache DIR] [--screen WxH] [--patch-version N] [--carrier-network]");
                return 2;
            }
        }

        string repo = FindRepo();
        string game = Path.Combine(repo, "game");
        string www = Path.Combine(repo, "stubs", "GameServer", "www");
        bool tempCache = cache == null;
        if (tempCache) cache = Path.Combine(Path.GetTempPath(), "game-player-" + Guid.NewGuid().ToString("N"));

        GameServer server = GameServer.Start(www);
        if (patchVersion != null)
        {
            foreach (string f in Directory.GetFiles(www, "Patches." + patchVersion + ".xml", SearchOption.AllDirectories))
            {
                string rel = Path.GetRelativePath(www, Path.Combine(Path.GetDirectoryName(f), "Patches.xml")).Replace(Path.DirectorySeparatorChar, '/');
                server.Files.Put(rel, File.ReadAllText(f));
                Console.WriteLine("[Player] serving " + Path.GetFileName(f) + " as " + rel);
            }
        }
        Console.WriteLine("[Player] game server on " + server.HttpsUrl + " (http and https), game socket " + server.GamePort + ", chat socket " + server.ChatPort);
        // Ctrl+C, SIGTERM and SIGHUP end the process without the finally below: they take the certificate back too.
        PosixSignalRegistration[] onSignal = Array.ConvertAll(new[] { PosixSignal.SIGINT, PosixSignal.SIGTERM, PosixSignal.SIGHUP },
            s => PosixSignalRegistration.Create(s, c => Untrust()));
        try
        {
            Setup(server, game, cache, screenW, screenH);
            if (carrier) Host.SetInternetReachability(NetworkReachability.ReachableViaCarrierDataNetwork);
            int n = 0;
            while (n < frames && !Host.QuitRequested)
            {
                Frame();
                n++;
            }
            Console.WriteLine("[Player] stopped after " + n + " frames" + (Host.QuitRequested ? " (Application.Quit)" : " (frame limit)"));
            foreach (string u in Host.OpenedUrls) Console.WriteLine("[Player] opened URL: " + u);
            Console.WriteLine("[Player] server requests:");
            foreach (string r in server.Requests) Console.WriteLine("  " + r);
            Console.WriteLine("[Player] reports received: " + server.Reports.Count);
            foreach (Report r in server.Reports) Console.WriteLine("  " + r);
            foreach (SocketMessage m in server.Messages) Console.WriteLine("[Player] socket: " + m);
            return 0;
        }
        finally
        {
            foreach (PosixSignalRegistration r in onSignal) r.Dispose();
            Untrust();
            server.Stop();
            if (tempCache)
            {
                try { Directory.Delete(cache, true); } catch (Exception) { }
            }
        }
    }

    /// <summary>
    /// The host's part of a start, for the Player and for tests: engine reset, screen, paths (game/
    /// and the cache folder), the packaged Resources for this server, its certificate, the code's
    /// settings, the boot scene and the builder of scene "main".
    /// </summary>
    public static void Setup(GameServer server, string game, string cache, int screenW = 1080, int screenH = 2160)
    {
        Host.Reset();
        roots.Clear();
        SandyLuaUtil._cachePath = string.Empty; // found again under the new paths
        Host.SetScreenSize(screenW, screenH);
        Host.SetPaths(game, Path.Combine(game, "StreamingAssets"), Path.Combine(cache, "persistent"), Path.Combine(cache, "temp"));
        Host.ResourcesPath = PackResources(Path.Combine(game, "Resources"), Path.Combine(cache, "Resources"), server);
        Host.TrustedCertificate = server.Certificate;
        Trust(server.Certificate, cache);
        Settings(server);
        BuildBootScene();
        Host.RegisterScene("main", BuildMainScene);
    }

    /// <summary>One frame: the canvas layout, the engine's frame, a short sleep for the worker threads.</summary>
    public static void Frame()
    {
        Layout();
        Host.Frame();
        Thread.Sleep(2);
        if (describeIn > 0 && --describeIn == 0) Describe();
    }

    /// <summary>Frames until done() or maxFrames; returns done().</summary>
    public static bool RunUntil(Func<bool> done, int maxFrames = 3000)
    {
        for (int i = 0; i < maxFrames && !done(); i++) Frame();
        return done();
    }

    /// <summary>The checkout: the first folder up from here or from the program that holds game/.</summary>
    public static string FindRepo()
    {
        foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
        {
            for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
            {
                if (File.Exists(Path.Combine(d.FullName, "game", "Resources", "config", "AppConfig.xml"))) return d.FullName;
            }
        }
        throw new DirectoryNotFoundException("game/ not found above " + Directory.GetCurrentDirectory());
    }

    /// <summary>
    /// Copies the packaged Resources to dest, filling the server's placeholders ({HOST}, {CRC:...},
    /// ...) into the AppConfig, as a build of the app for that server would have them.
    /// </summary>
    public static string PackResources(string src, string dest, GameServer server)
    {
        foreach (string f in Directory.GetFiles(src, "*", SearchOption.AllDirectories))
        {
            string to = Path.Combine(dest, Path.GetRelativePath(src, f));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            if (Path.GetFileName(f) == "AppConfig.xml") File.WriteAllText(to, server.Files.Fill(File.ReadAllText(f)));
            else File.Copy(f, to, true);
        }
        return dest;
    }

    /// <summary>
    /// Has the clients that do not go through the engine trust exactly the server's certificate, as
    /// the engine does (Host.TrustedCertificate): curl, through XCURL_CAINFO (stubs/xcurl), a PEM
    /// file of it in the cache folder; .NET's own HTTP client (SendHttpThread), through the user's
    /// root store, until Untrust. The certificate trusted before is taken back first.
    /// </summary>
    public static void Trust(X509Certificate2 certificate, string cache)
    {
        Untrust();
        string pem = Path.Combine(cache, "server.pem");
        Directory.CreateDirectory(cache);
        File.WriteAllText(pem, certificate.ExportCertificatePem());
        setenv("XCURL_CAINFO", pem, 1); // native code does not see Environment.SetEnvironmentVariable
        trusted = X509CertificateLoader.LoadCertificate(certificate.RawData); // without its private key
        using (X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
        {
            store.Open(OpenFlags.ReadWrite);
            store.Add(trusted);
        }
    }

    /// <summary>Takes the certificate that Trust put there back out of the user's root store.</summary>
    public static void Untrust()
    {
        if (trusted == null) return;
        using (X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
        {
            store.Open(OpenFlags.ReadWrite);
            store.Remove(trusted);
        }
        trusted = null;
    }

    [DllImport("libc")]
    static extern int setenv(string name, string value, int overwrite);

    /// <summary>
    /// The code's own settings that a start on this machine needs: the release path (the stand-in
    /// engine is a Linux player, which the code counts neither as a phone nor as a PC), and the
    /// built-in report, log and voice addresses pointed at the loopback server, so that nothing
    /// leaves the machine before clientConf.json names its own.
    /// </summary>
    public static void Settings(GameServer server)
    {
        SandyCore.forcePC = true;
        SandyVer.report_url = server.HttpUrl + "/collect/game/mobileConfig.do";
        SandyVer.updatelog_url = server.HttpUrl + "/log/upload";
        SandyVer.soundPKG_url = server.HostPort + "/voicepkg";
    }

    static GameObject Make(string name, Transform parent, params Type[] comps)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent, false);
        foreach (Type t in comps) go.AddComponent(t);
        return go;
    }

    static void Bar(Transform parent, string name)
    {
        GameObject b = Make(name, parent, typeof(Image), typeof(Canvas));
        if (name == "topBlock" || name == "bottomBlock") Make("img", b.transform, typeof(RawImage), typeof(Canvas));
    }

    static void ProgressBar(Transform parent, string name)
    {
        GameObject p = Make(name, parent, typeof(Slider));
        Transform area = Make("Fill Area", p.transform).transform;
        Make("Fill", area, typeof(Image));
        p.AddComponent<SandyProgressBar>();
    }

    static void Button(Transform parent, string name)
    {
        GameObject b = Make(name, parent, typeof(Image), typeof(UnityEngine.UI.Button));
        Make("Label", b.transform, typeof(Text));
        b.AddComponent<SandyButton>();
    }

    static RectTransform Root(string name)
    {
        GameObject go = Make(name, null, typeof(Canvas), typeof(CanvasScaler));
        CanvasScaler s = go.GetComponent<CanvasScaler>();
        s.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        s.referenceResolution = new Vector2(GameLoading.c_DesignScreenWidth, GameLoading.c_DesignScreenHeight);
        s.matchWidthOrHeight = 1;
        RectTransform rt = go.GetComponent<RectTransform>();
        roots.Add(rt);
        describeIn = 3;
        Layout();
        foreach (string b in new[] { "leftBlock", "rightBlock", "topBlock", "bottomBlock" }) Bar(rt, b);
        return rt;
    }

    /// <summary>
    /// The boot scene: "UI Root" with GameLoading, its picture and progress bar, the letterbox bars
    /// and the data-pack download popup (found when SandyVer.checkOBB is 2).
    /// </summary>
    public static void BuildBootScene()
    {
        RectTransform root = Root("UI Root");
        GameObject bg = Make("bg", root, typeof(RawImage));
        ProgressBar(bg.transform, "progressBar");
        GameObject pop = Make("obbdownloadPopWin", root);
        Make("txtinfo", pop.transform, typeof(Text));
        ProgressBar(pop.transform, "progressBar");
        Make("txtprogress", pop.transform, typeof(Text));
        Button(pop.transform, "btnMin");
        Button(pop.transform, "btnMin2");
        Button(pop.transform, "btnCancel");
        root.gameObject.AddComponent<GameLoading>();
    }

    /// <summary>
    /// Scene "main": the UI root (SandyUIRoot with its letterbox bars), the cameras that the code
    /// finds (GameClearColorCamera by name, the UI camera through SandyCamera.ui), the repair panel,
    /// Loading and GameMain.
    /// </summary>
    public static void BuildMainScene()
    {
        roots.Clear();
        RectTransform root = Root("UI Root");
        root.gameObject.AddComponent<SandyUIRoot>();

        new GameObject("GameClearColorCamera", typeof(Camera));
        GameObject ui = new GameObject("UICamera");
        ui.SetActive(false);
        ui.AddComponent<Camera>();
        ui.AddComponent<SandyCamera>().ui = true;
        ui.SetActive(true);

        // The repair panel (game/Resources/gameuiPanel.prefab) as the scene held it: sorted over the
        // views of the UI root and over its own dim layer bg (which GameuiPanel.Start sorts at 1099),
        // and that layer hidden until the panel opens a window over it.
        GameObject panel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("gameuiPanel"), root, false);
        panel.name = "gameuiPanel";
        panel.GetComponent<Canvas>().overrideSorting = true;
        panel.GetComponent<Canvas>().sortingOrder = 1100;
        panel.transform.Find("bg").gameObject.SetActive(false);

        new GameObject("Loading").AddComponent<Loading>();
        new GameObject("GameMain").AddComponent<GameMain>().gameuiPanel = panel.GetComponent<GameuiPanel>();
    }

    /// <summary>Prints the size of the UI root and of its letterbox bars, as the code laid them out.</summary>
    static void Describe()
    {
        foreach (RectTransform rt in roots)
        {
            if (rt == null) continue;
            string line = "[Player] " + (rt.GetComponent<GameLoading>() != null ? "boot" : "main") + " scene: " + rt.name + " " + rt.rect.width + "x" + rt.rect.height
                + ", screen " + Screen.width + "x" + Screen.height + ", match " + rt.GetComponent<CanvasScaler>().matchWidthOrHeight;
            foreach (string b in new[] { "leftBlock", "rightBlock", "topBlock", "bottomBlock" })
            {
                RectTransform bar = rt.Find(b) as RectTransform;
                if (bar != null) line += ", " + b + " " + bar.sizeDelta.x + "x" + bar.sizeDelta.y + (bar.gameObject.activeSelf ? "" : " (hidden)");
            }
            Console.WriteLine(line);
        }
    }

    /// <summary>
    /// What Unity's canvas scaling does for a root canvas scaled with the screen size: its rect is
    /// the screen divided by the scale that matchWidthOrHeight blends from width and height.
    /// </summary>
    static void Layout()
    {
        foreach (RectTransform rt in roots)
        {
            if (rt == null) continue;
            CanvasScaler s = rt.GetComponent<CanvasScaler>();
            if (s == null) continue;
            float logW = Mathf.Log(Screen.width / s.referenceResolution.x, 2);
            float logH = Mathf.Log(Screen.height / s.referenceResolution.y, 2);
            float scale = Mathf.Pow(2, Mathf.Lerp(logW, logH, s.matchWidthOrHeight));
            Vector2 size = new Vector2(Screen.width / scale, Screen.height / scale);
            if (rt.sizeDelta != size) rt.sizeDelta = size;
        }
    }
}
