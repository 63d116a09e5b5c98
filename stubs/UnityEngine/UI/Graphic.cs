// Stand-in for the Unity engine's UI Graphic: the colour and raycast switch of a drawn UI element.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(CanvasRenderer))]
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UnityEngine.EventSystems.UIBehaviour
    {
        private Color m_color = Color.white;
        private bool m_raycastTarget = true;

        public Canvas canvas
        {
            get { return GetComponentInParent<Canvas>(); }
        }

        public virtual Color color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        public bool raycastTarget
        {
            get { return m_raycastTarget; }
            set { m_raycastTarget = value; }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }
    }
}
