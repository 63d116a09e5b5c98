using System;

namespace Mercury.Event
{
    public class MessageSender : UnityEngine.MonoBehaviour
    {
        public BaseMessage messageToSend;
        public void Send() { throw new NotImplementedException(); }
    }
}
