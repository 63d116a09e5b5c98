namespace UnityEngine.EventSystems
{
    public interface IDragHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
