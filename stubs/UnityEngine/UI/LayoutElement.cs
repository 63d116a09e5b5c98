// Stand-in for the Unity engine's UI LayoutElement: size hints for a layout group (-1 means unset).
namespace UnityEngine.UI
{
    public class LayoutElement : UnityEngine.EventSystems.UIBehaviour
    {
        private float m_minHeight = -1f;

        public virtual float minHeight
        {
            get { return m_minHeight; }
            set { m_minHeight = value; }
        }
    }
}
