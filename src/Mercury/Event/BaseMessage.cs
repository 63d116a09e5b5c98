using System;

namespace Mercury.Event
{
    public class BaseMessage
    {
        protected bool autoRelease;
        public virtual void Release() { throw new NotImplementedException(); }
    }
}
