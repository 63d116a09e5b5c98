// Stand-in for the RSG C-Sharp-Promise library's Promise: pending until resolved, resolved once.
using System;

namespace RSG
{
    public enum PromiseState
    {
        Pending,
        Resolved,
    }

    public class Promise : RSG.IPromise
    {
        private PromiseState m_state = PromiseState.Pending;

        public PromiseState CurState
        {
            get { return m_state; }
        }

        public void Resolve()
        {
            if (m_state != PromiseState.Pending)
            {
                throw new InvalidOperationException("Attempt to resolve a promise that is already in state: " + m_state);
            }
            // Only the state changes; RSG's Resolve also runs attached handlers.
            m_state = PromiseState.Resolved;
        }
    }
}
