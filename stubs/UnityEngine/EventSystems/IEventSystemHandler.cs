// Stand-in for Unity's UI event system interface IEventSystemHandler.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }
}
