using System;

namespace UnityEngine.UI.Extensions
{
    public class UILineRenderer : UnityEngine.UI.MaskableGraphic
    {
        public Vector2[] Points { get { throw new NotImplementedException(); } set { } }
    }
}
