// Stand-in for the Unity engine's RectTransform: a UI rectangle placed by anchors, pivot, anchoredPosition and sizeDelta inside its parent's rectangle.
namespace UnityEngine
{
    /// <summary>
    /// As in Unity: the size is sizeDelta plus the parent's size times the anchors' spread, and
    /// localPosition is the anchor reference point plus anchoredPosition.
    /// </summary>
    public sealed class RectTransform : UnityEngine.Transform
    {
        private Vector2 m_anchorMin;
        private Vector2 m_anchorMax;
        private Vector2 m_anchoredPosition;
        private Vector2 m_sizeDelta;
        private Vector2 m_pivot;

        public RectTransform()
        {
            m_anchorMin = new Vector2(0.5f, 0.5f);
            m_anchorMax = new Vector2(0.5f, 0.5f);
            m_pivot = new Vector2(0.5f, 0.5f);
            m_sizeDelta = new Vector2(100f, 100f);
        }

        public Vector2 anchoredPosition
        {
            get { return m_anchoredPosition; }
            set { m_anchoredPosition = value; }
        }

        public Vector2 sizeDelta
        {
            get { return m_sizeDelta; }
            set { m_sizeDelta = value; }
        }

        public Vector2 pivot
        {
            get { return m_pivot; }
            set { m_pivot = value; }
        }

        public Rect rect
        {
            get
            {
                Vector2 corner = RectValues(false);
                Vector2 size = RectValues(true);
                return new Rect(corner.x, corner.y, size.x, size.y);
            }
        }

        public override Vector3 localPosition
        {
            get
            {
                Vector2 reference = AnchorReference();
                return new Vector3(reference.x + m_anchoredPosition.x, reference.y + m_anchoredPosition.y, base.localPosition.z);
            }
            set
            {
                Vector2 reference = AnchorReference();
                m_anchoredPosition = new Vector2(value.x - reference.x, value.y - reference.y);
                base.localPosition = new Vector3(0f, 0f, value.z);
            }
        }

        public void SetSizeWithCurrentAnchors(RectTransform.Axis axis, float size)
        {
            // The axis argument is ignored, so this stub always sets the width. Unity sets the
            // width or the height by axis, but Horizontal is the only Axis value here, so the
            // result matches.
            m_sizeDelta.x = size - ParentRect(true).x * (m_anchorMax.x - m_anchorMin.x);
        }

        /// <summary>
        /// The rectangle's corner (or, with size, its width and height) in local space.
        /// </summary>
        internal Vector2 RectValues(bool size)
        {
            Vector2 parentSize = ParentRect(true);
            float width = parentSize.x * (m_anchorMax.x - m_anchorMin.x) + m_sizeDelta.x;
            float height = parentSize.y * (m_anchorMax.y - m_anchorMin.y) + m_sizeDelta.y;
            return size ? new Vector2(width, height) : new Vector2(-m_pivot.x * width, -m_pivot.y * height);
        }

        private Vector2 ParentRect(bool size)
        {
            RectTransform parentRect = m_parent as RectTransform;
            return parentRect == null ? default(Vector2) : parentRect.RectValues(size);
        }

        private Vector2 AnchorReference()
        {
            Vector2 corner = ParentRect(false);
            Vector2 size = ParentRect(true);
            return new Vector2(
                corner.x + size.x * (m_anchorMin.x + (m_anchorMax.x - m_anchorMin.x) * m_pivot.x),
                corner.y + size.y * (m_anchorMin.y + (m_anchorMax.y - m_anchorMin.y) * m_pivot.y));
        }

        public enum Axis
        {
            Horizontal,
        }
    }
}
