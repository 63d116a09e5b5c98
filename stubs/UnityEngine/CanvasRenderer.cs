using System;

namespace UnityEngine
{
    public sealed class CanvasRenderer : UnityEngine.Component
    {
        public void EnableRectClipping(Rect rect) { throw new NotImplementedException(); }
    }
}
