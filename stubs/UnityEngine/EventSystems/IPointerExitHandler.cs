// Stand-in for Unity's UI event system interface IPointerExitHandler: the command driver's touches call it the way an EventSystem would.
namespace UnityEngine.EventSystems
{
    public interface IPointerExitHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
