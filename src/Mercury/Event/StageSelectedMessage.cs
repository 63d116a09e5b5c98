/*
 * Message carrying a selected stage id, with autoRelease switched off.
 */
using Mercury.Event;

namespace Mercury.Event
{
    public class StageSelectedMessage : BaseMessage
    {
        public string stageId;

        public StageSelectedMessage()
        {
            this.autoRelease = false;
        }
    }
}
