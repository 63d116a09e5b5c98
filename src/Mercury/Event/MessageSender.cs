using UnityEngine;

namespace Mercury.Event
{
    /// <summary>
    /// Sends the message it holds, now, each time Send is called. The message stays with the sender
    /// and is not released after dispatch: whoever sets messageToSend releases it.
    /// </summary>
    public class MessageSender : MonoBehaviour
    {
        public BaseMessage messageToSend;

        public void Send()
        {
            if (messageToSend != null)
            {
                Messenger.Instance.Dispatch(messageToSend);
            }
        }
    }
}
