// Stand-in for Unity's UI event system interface IPointerUpHandler: the command driver's touches call it the way an EventSystem would.
namespace UnityEngine.EventSystems
{
    public interface IPointerUpHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
