// Stand-in helper (no Unity counterpart): runs work on the main thread once a frame, the way Unity
// hands web results over to scripts. It is a coroutine of the frame loop owned by a behaviour that
// belongs to no object, so nothing in the scene sees it; Host.Reset drops it and the next use
// starts it again.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class MainThreadPump
    {
        sealed class Owner : MonoBehaviour { }

        static readonly List<Func<bool>> work = new List<Func<bool>>();
        static Coroutine s_Coroutine;

        /// <summary>Calls step once a frame on the main thread until it returns false.</summary>
        internal static void Add(Func<bool> step)
        {
            lock (work) work.Add(step);
            if (s_Coroutine == null || s_Coroutine.m_Done || !Engine.s_Coroutines.Contains(s_Coroutine))
            {
                Coroutine co = new Coroutine { m_Owner = new Owner(), m_Routine = Loop(), m_MethodName = "MainThreadPump" };
                co.m_Stack.Push(co.m_Routine);
                co.m_YieldFrame = Time.frameCount;
                Engine.s_Coroutines.Add(co);
                s_Coroutine = co;
            }
        }

        static IEnumerator Loop()
        {
            while (true)
            {
                RunOnce();
                yield return null;
            }
        }

        internal static void RunOnce()
        {
            Func<bool>[] now;
            lock (work) now = work.ToArray();
            foreach (Func<bool> step in now)
            {
                bool again;
                try { again = step(); }
                catch (Exception e) { Debug.LogException(e); again = false; }
                if (!again) lock (work) work.Remove(step);
            }
        }
    }
}
