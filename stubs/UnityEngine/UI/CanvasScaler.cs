using System;

namespace UnityEngine.UI
{
    public class CanvasScaler : UnityEngine.EventSystems.UIBehaviour
    {
        public float matchWidthOrHeight { get { throw new NotImplementedException(); } set { } }
    }
}
