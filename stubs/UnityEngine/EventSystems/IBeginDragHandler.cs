// Stand-in for Unity's UI event system interface IBeginDragHandler: the command driver's touches call it the way an EventSystem would.
namespace UnityEngine.EventSystems
{
    public interface IBeginDragHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }
}
