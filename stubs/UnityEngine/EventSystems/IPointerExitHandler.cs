namespace UnityEngine.EventSystems
{
    public interface IPointerExitHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
