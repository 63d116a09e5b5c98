using System;

namespace UnityEngine
{
    public sealed class RectTransform : UnityEngine.Transform
    {
        public Vector2 anchoredPosition { get { throw new NotImplementedException(); } set { } }
        public Vector2 pivot { get { throw new NotImplementedException(); } set { } }
        public Rect rect { get { throw new NotImplementedException(); } }
        public Vector2 sizeDelta { get { throw new NotImplementedException(); } set { } }
        public void SetSizeWithCurrentAnchors(RectTransform.Axis axis, float size) { throw new NotImplementedException(); }

        public enum Axis
        {
            Horizontal,
        }
    }
}
