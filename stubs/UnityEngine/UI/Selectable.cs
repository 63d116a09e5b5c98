// Stand-in for the Unity engine's UI Selectable: the interactable switch shared by buttons and toggles.
namespace UnityEngine.UI
{
    public class Selectable : UnityEngine.EventSystems.UIBehaviour
    {
        private bool m_interactable = true;

        public bool interactable
        {
            get { return m_interactable; }
            set { m_interactable = value; }
        }

        public virtual bool IsInteractable()
        {
            if (!m_interactable)
            {
                return false;
            }
            // Every ancestor's CanvasGroup is checked; Unity stops at one with ignoreParentGroups
            // set.
            for (Transform parent = transform; parent != null; parent = parent.parent)
            {
                CanvasGroup group = parent.GetComponent<CanvasGroup>();
                if (group != null && group.enabled && !group.interactable)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
