// Stand-in for Unity's UI event system RaycastResult: an object under the finger.
namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }
}
