using System;

namespace UnityEngine.UI
{
    public class LayoutElement : UnityEngine.EventSystems.UIBehaviour
    {
        public virtual float minHeight { get { throw new NotImplementedException(); } set { } }
    }
}
