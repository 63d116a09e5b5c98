namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }
}
