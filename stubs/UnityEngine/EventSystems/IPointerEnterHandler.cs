// Stand-in for Unity's UI event system interface IPointerEnterHandler: the command driver's touches call it the way an EventSystem would.
namespace UnityEngine.EventSystems
{
    public interface IPointerEnterHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }
}
