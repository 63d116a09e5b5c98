// Stand-in for Unity's UI event system interface IDropHandler.
namespace UnityEngine.EventSystems
{
    public interface IDropHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnDrop(PointerEventData eventData);
    }
}
