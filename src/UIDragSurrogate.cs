/*
 * Holds an optional target component and relays each begin-drag, drag and end-drag event it
 * receives to every handler of that kind on the target's game object. With no target, the events
 * are dropped.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Passes a drag made on it (over a tutorial's blocker) to the target's handlers.
/// </summary>
public class UIDragSurrogate : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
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

    public void OnBeginDrag(PointerEventData eventData)
    {
        foreach (IBeginDragHandler handler in Handlers<IBeginDragHandler>())
        {
            handler.OnBeginDrag(eventData);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        foreach (IDragHandler handler in Handlers<IDragHandler>())
        {
            handler.OnDrag(eventData);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        foreach (IEndDragHandler handler in Handlers<IEndDragHandler>())
        {
            handler.OnEndDrag(eventData);
        }
    }

    private T[] Handlers<T>()
    {
        // GetComponents searches the target's whole game object, not only the component that was
        // passed in. An empty array is used when there is no target.
        return m_target == null ? new T[0] : m_target.GetComponents<T>();
    }
}
