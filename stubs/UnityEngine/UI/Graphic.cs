using System;

namespace UnityEngine.UI
{
    public abstract class Graphic : UnityEngine.EventSystems.UIBehaviour
    {
        public Canvas canvas { get { throw new NotImplementedException(); } }
        public virtual Color color { get { throw new NotImplementedException(); } set { } }
        public bool raycastTarget { get { throw new NotImplementedException(); } set { } }
        public RectTransform rectTransform { get { throw new NotImplementedException(); } }
        public virtual void SetNativeSize() { throw new NotImplementedException(); }
    }
}
