// Stand-in for Unity's UI event system interface IPointerClickHandler.
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
