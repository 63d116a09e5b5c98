// Stand-in for Unity's UI event system interface IPointerExitHandler.
namespace UnityEngine.EventSystems
{
    public interface IPointerExitHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
