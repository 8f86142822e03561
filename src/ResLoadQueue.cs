using System.Collections.Generic;

/// <summary>
/// Starts the loads of ResLoadScene. A scene's load mode is how many of its loads may run at once:
/// 0 (the default) starts every load at once, n waits until fewer than n of the scene's loads run
/// (setLoadMode(scene90, 2) keeps the effects to two at a time). A load runs until its loader
/// reports complete, error or unload; the next waiting one of the scene then starts.
/// </summary>
public class ResLoadQueue
{
    private static Dictionary<string, int> loadModes = new Dictionary<string, int>();
    private static List<ResLoadQueueItem> waitItems = new List<ResLoadQueueItem>();
    private static List<ResLoadQueueItem> loadItems = new List<ResLoadQueueItem>();

    public static void setLoadMode(string scene, int mode)
    {
        if (string.IsNullOrEmpty(scene))
        {
            return;
        }
        loadModes[scene] = mode;
        next(scene);
    }

    public static int getLoadMode(string scene)
    {
        int mode = 0;
        if (!string.IsNullOrEmpty(scene))
        {
            loadModes.TryGetValue(scene, out mode);
        }
        return mode;
    }

    public static void add(ResLoadScene rls, ResTempData dat, IResManage target, bool isAsset)
    {
        ResLoadQueueItem item = new ResLoadQueueItem(rls, dat, target, isAsset);
        if (getLoadMode(item.scene) <= 0)
        {
            item.start();
            return;
        }
        // A loader asking again drops what it asked before.
        removeItems(waitItems, dat);
        removeItems(loadItems, dat);
        waitItems.Add(item);
        next(item.scene);
    }

    public static void loaderComplete(ResTempData dat)
    {
        finish(dat);
    }

    public static void loaderError(ResTempData dat)
    {
        finish(dat);
    }

    public static void loaderUnload(ResTempData dat)
    {
        if (dat == null)
        {
            return;
        }
        removeItems(waitItems, dat);
        finish(dat);
    }

    /// <summary>
    /// Forgets the scene's waiting and running loads.
    /// </summary>
    public static void stop(string scene)
    {
        for (int i = waitItems.Count - 1; i >= 0; i--)
        {
            if (waitItems[i].scene == scene)
            {
                waitItems.RemoveAt(i);
            }
        }
        for (int i = loadItems.Count - 1; i >= 0; i--)
        {
            if (loadItems[i].scene == scene)
            {
                loadItems.RemoveAt(i);
            }
        }
    }

    private static void finish(ResTempData dat)
    {
        if (dat == null)
        {
            return;
        }
        if (removeItems(loadItems, dat))
        {
            next(dat.scene);
        }
    }

    private static bool removeItems(List<ResLoadQueueItem> ls, ResTempData dat)
    {
        bool ret = false;
        for (int i = ls.Count - 1; i >= 0; i--)
        {
            if (ls[i].equal(dat))
            {
                ls.RemoveAt(i);
                ret = true;
            }
        }
        return ret;
    }

    private static void next(string scene)
    {
        int mode = getLoadMode(scene);
        while (waitItems.Count > 0)
        {
            int running = 0;
            for (int i = 0; i < loadItems.Count; i++)
            {
                if (loadItems[i].scene == scene)
                {
                    running++;
                }
            }
            if (mode > 0 && running >= mode)
            {
                return;
            }
            ResLoadQueueItem item = null;
            for (int i = 0; i < waitItems.Count; i++)
            {
                if (waitItems[i].scene == scene)
                {
                    item = waitItems[i];
                    waitItems.RemoveAt(i);
                    break;
                }
            }
            if (item == null)
            {
                return;
            }
            // Counted as running before it starts, since a load can finish inside startLoad.
            loadItems.Add(item);
            item.start();
        }
    }
}
