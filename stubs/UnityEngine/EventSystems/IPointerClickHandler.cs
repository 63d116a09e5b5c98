namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
