// Stand-in for Unity's UI event system interface IPointerEnterHandler.
namespace UnityEngine.EventSystems
{
    public interface IPointerEnterHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }
}
