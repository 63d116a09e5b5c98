using System;

namespace UnityEngine.UI
{
    public class Button : UnityEngine.UI.Selectable
    {
        public Button.ButtonClickedEvent onClick { get { throw new NotImplementedException(); } set { } }

        public class ButtonClickedEvent : UnityEngine.Events.UnityEvent
        {
        }
    }
}
