using System.Collections.Generic;

/// <summary>
/// Spreads the synchronous bundle work of the loaders over frames: a SandyLoader's synchronous
/// bundle load (addLoader, later startLoad(true)), a SandyAssetLoader's copy of a prefab
/// (addGameLoader, later laterLoad) and its synchronous read of an asset (addGameLoader2, later
/// __load22). loadTotal calls run per frame, in the order asked; immCall runs them at once.
/// </summary>
public class AssetBundleLoadQueue
{
    /// <summary>
    /// 立即加载 ab的开关
    /// </summary>
    public static bool immCall = false;
    /// <summary>
    /// Calls made per frame.
    /// </summary>
    public static int loadTotal = 5;

    private const int CALL_STARTLOAD = 0;
    private const int CALL_LATERLOAD = 1;
    private const int CALL_LOAD22 = 2;

    private static List<ISandyLoader> loaders = new List<ISandyLoader>();
    private static List<int> calls = new List<int>();
    private static int frameId = 0;

    public static void addLoader(SandyLoader loader)
    {
        add(loader, CALL_STARTLOAD);
    }

    public static void addGameLoader(SandyAssetLoader loader)
    {
        add(loader, CALL_LATERLOAD);
    }

    public static void addGameLoader2(SandyAssetLoader loader)
    {
        add(loader, CALL_LOAD22);
    }

    public static void removeLoader(ISandyLoader loader)
    {
        for (int i = loaders.Count - 1; i >= 0; i--)
        {
            if (loaders[i] == loader)
            {
                loaders.RemoveAt(i);
                calls.RemoveAt(i);
            }
        }
    }

    private static void add(ISandyLoader loader, int call)
    {
        if (loader == null)
        {
            return;
        }
        if (immCall)
        {
            doCall(loader, call);
            return;
        }
        for (int i = 0; i < loaders.Count; i++)
        {
            if (loaders[i] == loader && calls[i] == call)
            {
                return;
            }
        }
        loaders.Add(loader);
        calls.Add(call);
        if (frameId <= 0)
        {
            frameId = TimeManager.Instance().addFrameListener(onFrame, "AssetBundleLoadQueue");
            TimeManager.Instance().skipPause(frameId, true);
        }
    }

    private static void onFrame(params object[] args)
    {
        int n = 0;
        while (loaders.Count > 0 && n < loadTotal)
        {
            ISandyLoader loader = loaders[0];
            int call = calls[0];
            loaders.RemoveAt(0);
            calls.RemoveAt(0);
            n++;
            doCall(loader, call);
        }
        if (loaders.Count == 0 && frameId > 0)
        {
            TimeManager.Instance().removeFrameListener(frameId);
            frameId = 0;
        }
    }

    private static void doCall(ISandyLoader loader, int call)
    {
        if (call == CALL_STARTLOAD)
        {
            loader.startLoad(true);
        }
        else if (call == CALL_LATERLOAD)
        {
            loader.laterLoad(null);
        }
        else
        {
            loader.__load22();
        }
    }
}
