using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Lies over a tutorial's blocker where the drop target is: a drop on it goes to that target's
/// drop handlers. Without a target it goes nowhere.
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
