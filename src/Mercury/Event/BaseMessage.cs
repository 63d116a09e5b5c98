namespace Mercury.Event
{
    /// <summary>
    /// Base of every message. With autoRelease on (the default) the Messenger calls Release once the
    /// message has been dispatched by TriggerMessage or QueueMessage; a pooled message puts itself
    /// back in its pool there.
    /// </summary>
    public class BaseMessage
    {
        protected internal bool autoRelease = true;

        public virtual void Release()
        {
        }
    }
}
