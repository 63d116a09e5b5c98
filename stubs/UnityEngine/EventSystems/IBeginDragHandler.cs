namespace UnityEngine.EventSystems
{
    public interface IBeginDragHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }
}
