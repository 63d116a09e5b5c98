using System;

namespace UnityEngine.UI
{
    public class Text : UnityEngine.UI.MaskableGraphic
    {
        public virtual string text { get { throw new NotImplementedException(); } set { } }
    }
}
