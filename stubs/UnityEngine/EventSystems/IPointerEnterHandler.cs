namespace UnityEngine.EventSystems
{
    public interface IPointerEnterHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }
}
