// Stand-in for the Unity engine's Coroutine: a routine that the player loop resumes after its yield (null, WaitForSeconds, a nested IEnumerator or Coroutine).
using System;
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine : UnityEngine.YieldInstruction
    {
        internal readonly MonoBehaviour m_owner;
        internal readonly IEnumerator m_routine;
        internal bool m_done;
        private Coroutine m_parent;
        private Coroutine m_waitingFor;
        private double m_resumeTime;
        private int m_lastFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            m_routine = routine;
        }

        internal bool IsDue
        {
            get
            {
                return !m_done && m_waitingFor == null && Time.frameCount > m_lastFrame && Time.s_time + 1e-6 >= m_resumeTime;
            }
        }

        internal void MoveNext()
        {
            m_waitingFor = null;
            m_resumeTime = 0;
            m_lastFrame = Time.frameCount;
            bool more;
            try
            {
                more = m_routine.MoveNext();
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
                more = false;
            }
            if (m_done)
            {
                return;
            }
            if (!more)
            {
                Finish();
                return;
            }
            object current = m_routine.Current;
            WaitForSeconds wait = current as WaitForSeconds;
            Coroutine nested = current as Coroutine;
            IEnumerator nestedRoutine = current as IEnumerator;
            // Any other yielded value is treated as null and resumes the routine on a later frame,
            // whereas Unity's WaitForEndOfFrame, for one, resumes within the same frame.
            if (wait != null)
            {
                m_resumeTime = Time.s_time + wait.m_seconds;
            }
            else if (nested != null && !nested.m_done)
            {
                WaitFor(nested);
            }
            else if (nestedRoutine != null)
            {
                Coroutine child = new Coroutine(m_owner, nestedRoutine);
                PlayerLoop.AddCoroutine(child);
                WaitFor(child);
                child.MoveNext();
            }
        }

        private void WaitFor(Coroutine child)
        {
            m_waitingFor = child;
            child.m_parent = this;
        }

        private void Finish()
        {
            m_done = true;
            if (m_parent != null && m_parent.m_waitingFor == this && !m_parent.m_done)
            {
                m_parent.MoveNext();
            }
        }
    }
}
