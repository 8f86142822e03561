/*
 * Wraps a parameterless callback and keeps lists of them: Add appends a callback only when no
 * entry holds an equal delegate, Remove drops the first entry holding one, and Execute runs every
 * non-null entry in list order.
 */
using System.Collections.Generic;

/// <summary>
/// A callback kept in a tweener's onFinished list. Add ignores a callback that the list already
/// holds, so one handler never runs twice for one finish.
/// </summary>
public class EventDelegate
{
    public delegate void Callback();

    private Callback mCallback;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public void Execute()
    {
        if (mCallback != null)
        {
            mCallback();
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        // A null list or callback adds nothing and returns null.
        if (list == null || callback == null)
        {
            return null;
        }
        for (int i = 0; i < list.Count; i++)
        {
            EventDelegate d = list[i];
            // Delegate == compares target and method, so two delegates for one method of one
            // object count as the same entry.
            if (d != null && d.mCallback == callback)
            {
                return d;
            }
        }
        EventDelegate ed = new EventDelegate(callback);
        list.Add(ed);
        return ed;
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null)
        {
            return false;
        }
        for (int i = 0; i < list.Count; i++)
        {
            EventDelegate d = list[i];
            if (d != null && d.mCallback == callback)
            {
                // Only the first matching entry is removed.
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        // Count is read on every pass, so an entry added by a running callback also runs in this
        // pass.
        for (int i = 0; i < list.Count; i++)
        {
            EventDelegate d = list[i];
            if (d != null)
            {
                d.Execute();
            }
        }
    }
}
