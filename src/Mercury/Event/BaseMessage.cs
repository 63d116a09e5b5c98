namespace Mercury.Event
{
    /// <summary>
    /// With autoRelease on, the Messenger calls Release once it has dispatched the message.
    /// </summary>
    public class BaseMessage
    {
        protected internal bool autoRelease = true;

        public virtual void Release()
        {
        }
    }
}
