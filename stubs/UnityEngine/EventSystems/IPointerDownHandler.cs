// Stand-in for Unity's UI event system interface IPointerDownHandler: the command driver's touches call it the way an EventSystem would.
namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
