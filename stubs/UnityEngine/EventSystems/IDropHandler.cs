// Stand-in for Unity's UI event system interface IDropHandler: the command driver's touches call it the way an EventSystem would.
namespace UnityEngine.EventSystems
{
    public interface IDropHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnDrop(PointerEventData eventData);
    }
}
