/*
 * Routes messages to handlers registered for their exact type, either at once through
 * TriggerMessage or later through QueueMessage. Queued entries wait on a hidden Pump component
 * that is kept across scene loads; each frame it counts them down and hands them to
 * TriggerMessage. Messenger itself is a plain object, created lazily and shared through Instance.
 * TriggerMessage dispatches a message and then releases it when it is marked autoRelease, while
 * Dispatch alone never releases.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mercury.Event
{
    /// <summary>
    /// Handlers hear the exact type, in subscription order; one that returns true consumes it.
    /// </summary>
    public class Messenger
    {
        private static Messenger s_instance;

        public static Messenger Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new Messenger();
                }
                return s_instance;
            }
        }

        private class QueuedMessage
        {
            public BaseMessage message;
            /// <summary>
            /// Seconds still to wait. Pump.Update counts this down in unscaled time, and it can go
            /// below zero before the message fires.
            /// </summary>
            public float delay;
        }

        /// <summary>
        /// Unscaled time, so messages still arrive while Time.timeScale is 0.
        /// </summary>
        private class Pump : HiddenSingleton<Pump>
        {
            public List<QueuedMessage> queue = new List<QueuedMessage>();

            private void Awake()
            {
                DontDestroyOnLoad(gameObject);
            }

            private void Update()
            {
                float delta = Time.unscaledDeltaTime;
                // Looping over a copy means messages queued by handlers during this pass wait for
                // the next frame. Example: a delay of 0.5 with 0.2 s frames becomes 0.3, then 0.1,
                // then below zero, so the message fires on the third update.
                QueuedMessage[] pending = queue.ToArray();
                for (int i = 0; i < pending.Length; ++i)
                {
                    QueuedMessage queued = pending[i];
                    queued.delay -= delta;
                    if (queued.delay <= 0f)
                    {
                        queue.Remove(queued);
                        Messenger.Instance.TriggerMessage(queued.message);
                    }
                }
            }
        }

        /// <summary>
        /// The key is the runtime type, and Dispatch looks it up with message.GetType(), so a
        /// handler subscribed for a base type does not hear derived messages.
        /// </summary>
        private Dictionary<Type, List<Func<BaseMessage, bool>>> m_handlers = new Dictionary<Type, List<Func<BaseMessage, bool>>>();

        public void Subscribe<T>(Func<BaseMessage, bool> handler) where T : BaseMessage
        {
            List<Func<BaseMessage, bool>> handlers;
            if (!m_handlers.TryGetValue(typeof(T), out handlers))
            {
                handlers = new List<Func<BaseMessage, bool>>();
                m_handlers.Add(typeof(T), handlers);
            }

            // Delegate equality keeps the same handler from being added twice, so it runs once per
            // dispatch.
            if (!handlers.Contains(handler))
            {
                handlers.Add(handler);
            }
        }

        public void Unsubscribe<T>(Func<BaseMessage, bool> handler) where T : BaseMessage
        {
            List<Func<BaseMessage, bool>> handlers;
            if (m_handlers.TryGetValue(typeof(T), out handlers))
            {
                handlers.Remove(handler);
            }
        }

        public void TriggerMessage(BaseMessage message)
        {
            Dispatch(message);

            // Release runs only after every handler has returned, so handlers see the message
            // intact during dispatch.
            if (message.autoRelease)
            {
                message.Release();
            }
        }

        /// <summary>
        /// A delay of 0 dispatches on the next update.
        /// </summary>
        public void QueueMessage(BaseMessage message, float delay = 0)
        {
            Pump.Instance.queue.Add(new QueuedMessage { message = message, delay = delay });
        }

        /// <summary>
        /// Does not release. Handlers unsubscribed meanwhile are skipped; new ones hear the next.
        /// </summary>
        internal void Dispatch(BaseMessage message)
        {
            List<Func<BaseMessage, bool>> handlers;
            if (!m_handlers.TryGetValue(message.GetType(), out handlers))
            {
                return;
            }

            // The loop runs over a copy so that it stays valid when a handler subscribes or
            // unsubscribes mid-dispatch.
            Func<BaseMessage, bool>[] current = handlers.ToArray();
            for (int i = 0; i < current.Length; ++i)
            {
                if (handlers.Contains(current[i]) && current[i](message))
                {
                    break;
                }
            }
        }
    }
}
