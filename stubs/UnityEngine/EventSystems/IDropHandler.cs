namespace UnityEngine.EventSystems
{
    public interface IDropHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnDrop(PointerEventData eventData);
    }
}
