using System;

namespace Mercury.Helper
{
    public class CameraFitter2D : UnityEngine.MonoBehaviour
    {
        public CameraFitter2D.StretchMode stretchMode;
        public void Fit() { throw new NotImplementedException(); }

        public enum StretchMode
        {
            FitHeight,
            FitWidth,
        }
    }
}
