// Stand-in for the Unity engine's UI CanvasScaler: how a canvas scales with the screen (0 matches
// width, 1 height); nothing is drawn here, so the choice is only kept.
namespace UnityEngine.UI
{
    public class CanvasScaler : UnityEngine.EventSystems.UIBehaviour
    {
        private float m_matchWidthOrHeight;

        public float matchWidthOrHeight
        {
            get { return m_matchWidthOrHeight; }
            set { m_matchWidthOrHeight = value; }
        }
    }
}
