// Stand-in for the Unity UI Extensions' UILineRenderer: a graphic that keeps the points of the line it draws.
namespace UnityEngine.UI.Extensions
{
    public class UILineRenderer : UnityEngine.UI.MaskableGraphic
    {
        private Vector2[] m_points;

        public Vector2[] Points
        {
            get { return m_points; }
            set { m_points = value; }
        }
    }
}
