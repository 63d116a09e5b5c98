// Stand-in for Unity's UI event system interface IDragHandler: the command driver's touches call it the way an EventSystem would.
namespace UnityEngine.EventSystems
{
    public interface IDragHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
