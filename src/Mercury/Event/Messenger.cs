using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mercury.Event
{
    /// <summary>
    /// Delivers messages to the handlers subscribed to the message's exact type, in the order they
    /// subscribed. A handler returns true when it consumes the message, which stops the delivery to
    /// the handlers after it.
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
            public float delay;
        }

        /// <summary>
        /// Counts queued delays down in unscaled time, so that messages still arrive while the game
        /// holds Time.timeScale at 0 (pause, revive prompt).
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

        private Dictionary<Type, List<Func<BaseMessage, bool>>> m_handlers = new Dictionary<Type, List<Func<BaseMessage, bool>>>();

        public void Subscribe<T>(Func<BaseMessage, bool> handler) where T : BaseMessage
        {
            List<Func<BaseMessage, bool>> handlers;
            if (!m_handlers.TryGetValue(typeof(T), out handlers))
            {
                handlers = new List<Func<BaseMessage, bool>>();
                m_handlers.Add(typeof(T), handlers);
            }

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

        /// <summary>
        /// Dispatches now, then releases the message when its autoRelease is on.
        /// </summary>
        public void TriggerMessage(BaseMessage message)
        {
            Dispatch(message);

            if (message.autoRelease)
            {
                message.Release();
            }
        }

        /// <summary>
        /// Dispatches on the player loop once `delay` seconds of unscaled time have passed (a delay
        /// of 0 on the next update), then releases as TriggerMessage does.
        /// </summary>
        public void QueueMessage(BaseMessage message, float delay = 0)
        {
            Pump.Instance.queue.Add(new QueuedMessage { message = message, delay = delay });
        }

        /// <summary>
        /// Dispatches without releasing, for a sender that keeps its message to send again.
        /// Handlers that unsubscribe during the dispatch are skipped, and handlers that subscribe
        /// during it first hear the next message.
        /// </summary>
        internal void Dispatch(BaseMessage message)
        {
            List<Func<BaseMessage, bool>> handlers;
            if (!m_handlers.TryGetValue(message.GetType(), out handlers))
            {
                return;
            }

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
