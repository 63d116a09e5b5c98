// Stand-in for Unity's UI event system BaseEventData: event data that belongs to an EventSystem.
namespace UnityEngine.EventSystems
{
    public class BaseEventData : UnityEngine.EventSystems.AbstractEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }
}
