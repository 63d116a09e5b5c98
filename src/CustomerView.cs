/*
 * Puts customers into numbered child places of this object and tweens them in and out. Enter
 * reuses the first freed place, or appends a new child that the subclass positions through
 * GetPlacePosition, then parents the customer to it and walks it in from outside. Leave walks the
 * customer back out, with an optional hop first. It frees the place and deactivates the customer
 * only when that tween completes. The code expects the child at each index to be the place for the
 * same index in the occupant list.
 */
using System.Collections.Generic;
using DaikonForge.Tween;
using UnityEngine;

/// <summary>
/// One child per place ("place_0", ...), made when first needed.
/// </summary>
public abstract class CustomerView : MonoBehaviour
{
    public float min;
    public float max;
    public float xDelta;
    public float yBase;
    public float yDelta;
    public float jumpDelta;
    public float moveDuration;
    public int column;

    /// <summary>
    /// A null entry is a freed place that Enter can reuse, and an entry's index is also its place's
    /// child index.
    /// </summary>
    private readonly List<CustomerBehavior> m_occupants = new List<CustomerBehavior>();

    /// <summary>
    /// Places taken, also by customers walking in or out.
    /// </summary>
    public int Count
    {
        get { return m_occupants.FindAll(c => c != null).Count; }
    }

    protected abstract Vector3 GetPlacePosition(int index);

    public TweenBase Enter(CustomerBehavior customer, TweenCallback onArrived)
    {
        // Takes the lowest free index first; for occupants [a, null, c] the customer goes to place
        // 1.
        int index = m_occupants.IndexOf(null);
        if (index < 0)
        {
            index = m_occupants.Count;
            m_occupants.Add(null);
            Transform place = new GameObject("place_" + index).transform;
            place.SetParent(transform, false);
            place.localPosition = GetPlacePosition(index);
        }
        m_occupants[index] = customer;
        // Positions are local to the place, so the move to Vector3.zero ends exactly on the place.
        customer.transform.SetParent(transform.GetChild(index), false);
        customer.transform.localPosition = Outside(index);
        return Move(customer.transform, Vector3.zero, false, onArrived);
    }

    public TweenBase Leave(CustomerBehavior customer, bool jump)
    {
        int index = m_occupants.IndexOf(customer);
        return Move(customer.transform, Outside(index), jump, t =>
        {
            // The place stays taken while the customer walks out and is freed only when the tween
            // ends, so Enter cannot reuse it before then.
            m_occupants[index] = null;
            customer.gameObject.SetActive(false);
        });
    }

    private Vector3 Outside(int index)
    {
        Vector3 place = transform.GetChild(index).localPosition;
        // Customers enter and exit from the same x, just past the last column. For example, with
        // max 4, xDelta 1 and place.x 2 the local x is 3, so the x within the view is 5 for every
        // place, at that place's own height.
        return new Vector3(max + xDelta - place.x, 0f, 0f);
    }

    private TweenBase Move(Transform target, Vector3 to, bool jump, TweenCallback onCompleted)
    {
        Vector3 from = target.localPosition;
        TweenGroup group = TweenGroup.Obtain().SetAutoCleanup(true);
        if (jump)
        {
            Vector3 top = from + new Vector3(0f, jumpDelta, 0f);
            // The hop goes up by jumpDelta and back down, each half taking a quarter of
            // moveDuration, so a jumping exit lasts 1.5 times moveDuration.
            group.AppendTween(Step(target, from, top, moveDuration * 0.25f), Step(target, top, from, moveDuration * 0.25f));
        }
        // onCompleted fires after the whole group, including any hop.
        group.AppendTween(Step(target, from, to, moveDuration)).OnCompleted(onCompleted).Play();
        return group;
    }

    private static Tween<Vector3> Step(Transform target, Vector3 from, Vector3 to, float duration)
    {
        return Tween<Vector3>.Obtain().SetStartValue(from).SetEndValue(to).SetDuration(duration)
            .OnExecute(value => target.localPosition = value);
    }
}
