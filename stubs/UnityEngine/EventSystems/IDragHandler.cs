// Stand-in for Unity's UI event system interface IDragHandler.
namespace UnityEngine.EventSystems
{
    public interface IDragHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
