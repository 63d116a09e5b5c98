// Stand-in for the Unity engine's Canvas: the root of a UI tree; nothing is drawn here.
namespace UnityEngine
{
    public sealed class Canvas : UnityEngine.Behaviour
    {
        private float m_referencePixelsPerUnit = 100f;

        public float referencePixelsPerUnit
        {
            get { return m_referencePixelsPerUnit; }
            set { m_referencePixelsPerUnit = value; }
        }

        /// <summary>
        /// No layout is deferred here: every RectTransform is current when read.
        /// </summary>
        public static void ForceUpdateCanvases()
        {
        }
    }
}
