using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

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
