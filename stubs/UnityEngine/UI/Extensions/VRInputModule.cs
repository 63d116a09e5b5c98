// Stand-in for the Unity UI Extensions' VRInputModule: hands the VR cursor's enter, exit and submit to the object under it.
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
    public class VRInputModule
    {
        public static Vector3 cursorPosition;

        public static void PointerEnter(GameObject obj)
        {
            IPointerEnterHandler handler = obj.GetComponent<IPointerEnterHandler>();
            if (handler != null)
            {
                handler.OnPointerEnter(new PointerEventData(EventSystem.current));
            }
        }

        public static void PointerExit(GameObject obj)
        {
            IPointerExitHandler handler = obj.GetComponent<IPointerExitHandler>();
            if (handler != null)
            {
                handler.OnPointerExit(new PointerEventData(EventSystem.current));
            }
        }

        public static void PointerSubmit(GameObject obj)
        {
            Button button = obj.GetComponent<Button>();
            if (button != null && obj.activeInHierarchy && button.enabled && button.interactable)
            {
                button.onClick.Invoke();
            }
        }
    }
}
