/*
 * Defers disposal. Add queues objects, and Update disposes from the front, at most
 * SandyCore.clearMemSpeed per call. The rest wait for later calls.
 */
using System.Collections.Generic;

public class SandyMonoBehCache
{
    public SandyMonoBehCache()
    {
    }
    public static List<ISandyMonoCache> monos = new List<ISandyMonoCache>();
    private static int act_total = 0;

    public static void Update()
    {
        act_total = 0;
        while (monos.Count > 0)
        {
            if (act_total >= SandyCore.clearMemSpeed)
            {
                break;
            }
            // RemoveAt(0) shifts every remaining element, so each removal costs time in proportion
            // to the list length.
            monos[0].Dispose();
            monos.RemoveAt(0);
            act_total++;
        }
    }

    /// <summary>
    /// Duplicates are rejected only while monoCache_flag is set. Otherwise one object can be
    /// queued, and disposed, more than once.
    /// </summary>
    public static void Add(ISandyMonoCache mono)
    {
        if (SandyCore.monoCache_flag)
        {
            if (monos.IndexOf(mono) == -1)
            {
                monos.Add(mono);
            }
        }
        else
        {
            monos.Add(mono);
        }
    }
}
