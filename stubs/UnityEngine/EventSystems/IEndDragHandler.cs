namespace UnityEngine.EventSystems
{
    public interface IEndDragHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
