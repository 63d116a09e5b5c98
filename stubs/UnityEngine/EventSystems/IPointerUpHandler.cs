// Stand-in for Unity's UI event system interface IPointerUpHandler.
namespace UnityEngine.EventSystems
{
    public interface IPointerUpHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
