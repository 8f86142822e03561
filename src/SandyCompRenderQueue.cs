/*
 * Spreads per-object work across frames with three static queues keyed by monoCacheId. They hold
 * pending visibility checks, text updates and mouse-event calls. Update drains the first queue and
 * then calls t_Update and c_Update, each limited by its own budget from setUpdateTotal. A budget
 * of -1 makes the add methods run the work at once instead of queueing it. Re-adding an object
 * replaces its entry, so it is processed once per drain.
 */
using System.Collections.Generic;

public class SandyCompRenderQueue
{
    private static int queue_index = 0;
    /// <summary>
    /// Scratch list of keys, shared by all three drains and cleared at the start of each. Sharing
    /// works because the drains run one after another.
    /// </summary>
    private static List<int> t_a = new List<int>();
 
    private static int total1 = 0;
    private static int total2 = 0;
    private static int total3 = 0;
    public static Dictionary<int, SandyMonoBehaviour> queues = new Dictionary<int, SandyMonoBehaviour>();
    public static Dictionary<int, SandyText> t_queues = new Dictionary<int, SandyText>();
    public static Dictionary<int, SandyComponent> c_queues = new Dictionary<int, SandyComponent>();

    public SandyCompRenderQueue()
    {
    }

    /// <summary>
    /// Per-frame budgets for the three queues. -1 bypasses a queue. A budget of 0 stops each drain
    /// before the first entry, so work stays queued.
    /// </summary>
    public static void setUpdateTotal(int n1, int n2, int n3)
    {
        total1 = n1;
        total2 = n2;
        total3 = n3;
    }

    public static void add(SandyMonoBehaviour mono)
    {
        if (total1 == -1)
        {
            mono.checkVisbileFromQueue();
            return;
        }
        if (queues.ContainsKey(mono.monoCacheId))
        {
            queues[mono.monoCacheId] = mono;
        }
        else
        {
            queues.Add(mono.monoCacheId, mono);
        }
    }

    /// <summary>
    /// Keys are collected first and removed afterwards, because changing a Dictionary during
    /// enumeration invalidates the enumerator. Dictionary order is not guaranteed. Disposed or
    /// destroyed entries are still taken and called, but they do not count toward the budget. For
    /// example, with total1 = 2 and entries A (disposed), B and C, all three are drained in one
    /// frame.
    /// </summary>
    public static void Update()
    {
        t_a.Clear();
        queue_index = 0;
        Dictionary<int, SandyMonoBehaviour>.Enumerator e = queues.GetEnumerator();
        while (e.MoveNext())
        {
            if (queue_index >= total1)
            {
                break;
            }
            queue_index++;
            KeyValuePair<int, SandyMonoBehaviour> temp = e.Current;
            t_a.Add(temp.Key);
            if (temp.Value.isDispose || temp.Value.destroyFromSys)
            {
                queue_index--;
            }
        }
        for (int i = 0; i < t_a.Count; i++)
        {
            SandyMonoBehaviour mono1 = queues[t_a[i]];
            queues.Remove(t_a[i]);
            mono1.checkVisbileFromQueue();
        }
        t_Update();
        c_Update();
    }

    public static void t_add(SandyText mono)
    {
        if (total2 == -1)
        {
            mono.setTextFromQueue();
            return;
        }
        if (t_queues.ContainsKey(mono.monoCacheId))
        {
            t_queues[mono.monoCacheId] = mono;
        }
        else
        {
            t_queues.Add(mono.monoCacheId, mono);
        }
    }

    public static void t_Update()
    {
        t_a.Clear();
        queue_index = 0;
        Dictionary<int, SandyText>.Enumerator e = t_queues.GetEnumerator();
        while (e.MoveNext())
        {
            if (queue_index >= total2)
            {
                break;
            }
            queue_index++;
            KeyValuePair<int, SandyText> temp = e.Current;
            t_a.Add(temp.Key);
            if (temp.Value.isDispose || temp.Value.destroyFromSys)
            {
                queue_index--;
            }
        }
        for (int i = 0; i < t_a.Count; i++)
        {
            SandyText mono1 = t_queues[t_a[i]];
            t_queues.Remove(t_a[i]);
            mono1.setTextFromQueue();
        }
    }

    /// <summary>
    /// Also runs at once when GameMain.Instance() returns null.
    /// </summary>
    public static void c_add(SandyComponent mono)
    {
        if (total3 == -1 || GameMain.Instance() == null)
        {
            mono.callMouseEvent();
            return;
        }
        if (c_queues.ContainsKey(mono.monoCacheId))
        {
            c_queues[mono.monoCacheId] = mono;
        }
        else
        {
            c_queues.Add(mono.monoCacheId, mono);
        }
    }

    /// <summary>
    /// Same counting as Update, with total3 as the budget.
    /// </summary>
    public static void c_Update()
    {
        t_a.Clear();
        queue_index = 0;
        Dictionary<int, SandyComponent>.Enumerator e = c_queues.GetEnumerator();
        while (e.MoveNext())
        {
            if (queue_index >= total3)
            {
                break;
            }
            queue_index++;
            KeyValuePair<int, SandyComponent> temp = e.Current;
            t_a.Add(temp.Key);
            if (temp.Value.isDispose || temp.Value.destroyFromSys)
            {
                queue_index--;
            }
        }
        for (int i = 0; i < t_a.Count; i++)
        {
            SandyComponent mono1 = c_queues[t_a[i]];
            c_queues.Remove(t_a[i]);
            mono1.callMouseEvent();
        }
    }
}
