namespace UnityEngine.EventSystems
{
    public class UIBehaviour : UnityEngine.MonoBehaviour
    {
    }
}
