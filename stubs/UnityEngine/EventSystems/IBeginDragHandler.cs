// Stand-in for Unity's UI event system interface IBeginDragHandler.
namespace UnityEngine.EventSystems
{
    public interface IBeginDragHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }
}
