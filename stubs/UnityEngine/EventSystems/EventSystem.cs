using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UnityEngine.EventSystems.UIBehaviour
    {
        public static EventSystem current { get { throw new NotImplementedException(); } set { } }
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) { throw new NotImplementedException(); }
    }
}
