using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Passes a drop on it (over a tutorial's blocker) to the target's handlers.
/// </summary>
public class UIDropSurrogate : MonoBehaviour, IDropHandler
{
    private Component m_target;

    public void SetTarget(Component target)
    {
        m_target = target;
    }

    public void ClearTarget()
    {
        m_target = null;
    }

    public void OnDrop(PointerEventData eventData)
    {
        if (m_target != null)
        {
            foreach (IDropHandler handler in m_target.GetComponents<IDropHandler>())
            {
                handler.OnDrop(eventData);
            }
        }
    }
}
