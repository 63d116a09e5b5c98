// Stand-in for the Unity engine's CanvasRenderer: draws a UI graphic; nothing is drawn here.
namespace UnityEngine
{
    public sealed class CanvasRenderer : UnityEngine.Component
    {
        /// <summary>
        /// Clipping only changes what is drawn, which nothing here reads.
        /// </summary>
        public void EnableRectClipping(Rect rect)
        {
        }
    }
}
