namespace UnityEngine.EventSystems
{
    public abstract class AbstractEventData
    {
    }
}
