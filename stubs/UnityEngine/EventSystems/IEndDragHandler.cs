// Stand-in for Unity's UI event system interface IEndDragHandler: the command driver's touches call it the way an EventSystem would.
namespace UnityEngine.EventSystems
{
    public interface IEndDragHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
