// Stand-in for the Unity engine's Canvas: the root of a UI tree; nothing is drawn here.
namespace UnityEngine
{
    public sealed class Canvas : UnityEngine.Behaviour
    {
        private float m_referencePixelsPerUnit = 100f;

        /// <summary>
        /// UI pixels per world unit that sprites are measured against.
        /// </summary>
        public float referencePixelsPerUnit
        {
            get { return m_referencePixelsPerUnit; }
            set { m_referencePixelsPerUnit = value; }
        }

        /// <summary>
        /// Nothing to do: no layout is deferred here, every RectTransform is current when read.
        /// </summary>
        public static void ForceUpdateCanvases()
        {
        }
    }
}
