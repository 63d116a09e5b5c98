// Stand-in for the Unity engine's UnityEvent: a list of listeners called in the order they were added.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        private List<Delegate> m_calls = new List<Delegate>();

        protected void AddCall(Delegate call)
        {
            m_calls.Add(call);
        }

        /// <summary>
        /// Listeners added or removed by a listener take effect from the next Invoke.
        /// </summary>
        protected Delegate[] GetCalls()
        {
            return m_calls.ToArray();
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            AddCall(call);
        }

        public void Invoke()
        {
            foreach (Delegate call in GetCalls())
            {
                ((UnityAction)call)();
            }
        }
    }

    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            AddCall(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate call in GetCalls())
            {
                ((UnityAction<T0>)call)(arg0);
            }
        }
    }
}
