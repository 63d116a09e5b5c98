// Stand-in for Unity's UI EventSystem: the one that delivers the touches; while none is enabled the command driver's touches reach no UI object.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UnityEngine.EventSystems.UIBehaviour
    {
        private static EventSystem s_current;

        public static EventSystem current
        {
            get { return s_current; }
            set { s_current = value; }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (s_current == null)
            {
                s_current = this;
            }
        }

        protected override void OnDisable()
        {
            if (s_current == this)
            {
                s_current = null;
            }
            base.OnDisable();
        }

        /// <summary>
        /// No geometry here: the object under the finger is the one the command driver's touch names.
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            GameObject over = CommandDriver.ObjectUnderPointer;
            if (over != null && over.IsLive)
            {
                RaycastResult result = new RaycastResult();
                result.gameObject = over;
                raycastResults.Add(result);
            }
        }
    }
}
