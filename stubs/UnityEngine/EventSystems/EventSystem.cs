using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UnityEngine.EventSystems.UIBehaviour
    {
        public static EventSystem current { get { throw new NotImplementedException(); } set { } }
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) { throw new NotImplementedException(); }
    }
}
