// Stand-in for Unity's UI event system PointerEventData: where the finger is and which objects it pressed, drags and is over.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : UnityEngine.EventSystems.BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public Vector2 position { get; set; }

        public Vector2 delta { get; set; }

        public Vector2 pressPosition { get; set; }

        public GameObject pointerEnter { get; set; }

        public GameObject pointerPress { get; set; }

        public GameObject rawPointerPress { get; set; }

        public GameObject pointerDrag { get; set; }

        public bool eligibleForClick { get; set; }

        public bool dragging { get; set; }

        /// <summary>
        /// Null: the game's canvases draw over the screen without a camera.
        /// </summary>
        public Camera pressEventCamera
        {
            get { return null; }
        }
    }
}
