namespace UnityEngine.EventSystems
{
    public class BaseEventData : UnityEngine.EventSystems.AbstractEventData
    {
    }
}
