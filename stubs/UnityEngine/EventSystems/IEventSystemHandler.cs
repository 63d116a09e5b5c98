// Stand-in for Unity's UI event system interface IEventSystemHandler: the command driver's touches call it the way an EventSystem would.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }
}
