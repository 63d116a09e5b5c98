// Stand-in for the Unity engine's UI Button: a pointer click invokes onClick.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : UnityEngine.UI.Selectable, IPointerClickHandler
    {
        private Button.ButtonClickedEvent m_onClick = new Button.ButtonClickedEvent();

        public Button.ButtonClickedEvent onClick
        {
            get { return m_onClick; }
            set { m_onClick = value; }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // eventData is ignored here; Unity's Button answers only the left button.
            if (IsActive() && IsInteractable())
            {
                m_onClick.Invoke();
            }
        }

        public class ButtonClickedEvent : UnityEvent
        {
        }
    }
}
