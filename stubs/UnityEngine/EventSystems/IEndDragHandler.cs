// Stand-in for Unity's UI event system interface IEndDragHandler.
namespace UnityEngine.EventSystems
{
    public interface IEndDragHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
