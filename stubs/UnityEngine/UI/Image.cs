using System;

namespace UnityEngine.UI
{
    public class Image : UnityEngine.UI.MaskableGraphic
    {
        public float fillAmount { get { throw new NotImplementedException(); } set { } }
        public Sprite sprite { get { throw new NotImplementedException(); } set { } }
    }
}
