using System;

namespace Mercury.Event
{
    public class Messenger
    {
        public static Messenger Instance { get { throw new NotImplementedException(); } }
        public void QueueMessage(BaseMessage message, float delay = 0) { throw new NotImplementedException(); }
        public void Subscribe<T>(Func<BaseMessage, bool> handler) where T : BaseMessage { throw new NotImplementedException(); }
        public void TriggerMessage(BaseMessage message) { throw new NotImplementedException(); }
        public void Unsubscribe<T>(Func<BaseMessage, bool> handler) where T : BaseMessage { throw new NotImplementedException(); }
    }
}
