using System;

namespace UnityEngine.EventSystems
{
    public class PointerEventData : UnityEngine.EventSystems.BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) { throw new NotImplementedException(); }
        public GameObject pointerDrag { get { throw new NotImplementedException(); } set { } }
        public Vector2 position { get { throw new NotImplementedException(); } set { } }
        public Camera pressEventCamera { get { throw new NotImplementedException(); } }
    }
}
