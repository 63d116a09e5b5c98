namespace UnityEngine.EventSystems
{
    public interface IPointerUpHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
