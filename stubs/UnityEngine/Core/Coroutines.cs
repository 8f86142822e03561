// Stand-in of Unity's yield instructions: YieldInstruction, WaitForSeconds, WaitForEndOfFrame,
// WaitForFixedUpdate, CustomYieldInstruction, Coroutine and AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal float m_WaitUntil;
        internal int m_YieldFrame;
        internal long m_YieldStep;
        internal bool m_Done;
        internal bool m_Running;
        internal Coroutine() { }
    }

    // Base of the engine's asynchronous requests: subclasses complete it by calling SetDone / SetProgress.
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_IsDone;
        internal float m_Progress;
        /// <summary>
        /// Unity fills this through its public completed event; this stub has no such event, so the
        /// handler stays null unless set inside the class.
        /// </summary>
        Action<AsyncOperation> m_Completed;

        public bool isDone => m_IsDone;
        public float progress => m_IsDone ? 1f : m_Progress;
        public bool allowSceneActivation { get; set; } = true;

        internal void SetProgress(float p) { if (!m_IsDone) m_Progress = p; }
        internal void SetDone()
        {
            if (m_IsDone) return;
            m_Progress = 1f;
            m_IsDone = true;
            var c = m_Completed; m_Completed = null;
            try { c?.Invoke(this); } catch (Exception e) { Debug.LogException(e); }
        }
    }
}
