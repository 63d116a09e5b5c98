using UnityEngine;

namespace Mercury.Event
{
    /// <summary>
    /// Not released after dispatch: whoever sets messageToSend releases it.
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
