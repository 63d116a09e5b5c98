// Stand-in for Unity's UI event system interface IPointerClickHandler: the command driver's touches call it the way an EventSystem would.
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
