// Stand-in for Unity's coroutine types (not Unity itself): Coroutine, YieldInstruction, WaitForSeconds,
// WaitForEndOfFrame, WaitForFixedUpdate, CustomYieldInstruction and AsyncOperation. A coroutine is a stack of
// IEnumerators (a nested one runs in place of its caller) that the player loop resumes when its wait is over.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    // A wait written as an IEnumerator: the coroutine runs it as a nested routine until keepWaiting turns false.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float m_Until;
        public WaitForSecondsRealtime(float time) { m_Until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < m_Until; } }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return !m_Predicate(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return m_Predicate(); } }
    }

    // An operation that finishes later (scene and asset loads); a coroutine that yields it waits until isDone.
    public class AsyncOperation : YieldInstruction
    {
        bool m_Done;
        public bool isDone { get { return m_Done; } }
        public virtual float progress { get { return m_Done ? 1f : 0f; } }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed;
        internal void Finish()
        {
            if (m_Done) return;
            m_Done = true;
            completed?.Invoke(this);
        }
        // Finishes at the next frame, as a load that takes one frame.
        internal AsyncOperation FinishNextFrame(Action work = null)
        {
            PlayerLoop.After(0f, () => { work?.Invoke(); Finish(); });
            return this;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal string m_MethodName;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal float m_WaitUntil;
        internal int m_Frame;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_Stack.Push(routine);
        }

        internal void Stop()
        {
            m_Done = true;
            PlayerLoop.s_Coroutines.Remove(this);
        }

        // Whether the wait is over in this phase of the frame.
        internal bool Ready(PlayerLoop.Phase phase)
        {
            var w = m_Wait;
            if (w is WaitForEndOfFrame) return phase == PlayerLoop.Phase.EndOfFrame;
            if (w is WaitForFixedUpdate) return phase == PlayerLoop.Phase.FixedUpdate;
            if (phase != PlayerLoop.Phase.Update) return false;
            if (w is WaitForSeconds) return Time.time >= m_WaitUntil;
            if (w is Coroutine c) return c.m_Done;
            if (w is AsyncOperation op) return op.isDone;
            return Time.frameCount > m_Frame;
        }

        // Runs the routine until it yields a wait that is not over, or ends.
        internal void Resume()
        {
            while (!m_Done)
            {
                var top = m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (m_Done) return;
                if (!moved)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0) { Stop(); return; }
                    continue;
                }
                var cur = top.Current;
                if (cur is IEnumerator nested) { m_Stack.Push(nested); continue; }
                if (cur is Coroutine c && c.m_Done) continue;
                if (cur is AsyncOperation op && op.isDone) continue;
                m_Wait = cur;
                m_Frame = Time.frameCount;
                if (cur is WaitForSeconds ws) m_WaitUntil = Time.time + ws.m_Seconds;
                return;
            }
        }
    }
}
