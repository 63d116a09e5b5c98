/*
 * A UI item that shows and hides its child objects and tells listeners when it does. Awake and
 * Start forward to the virtual OnAwake and OnStart, which subclasses override.
 */
using System;
using UnityEngine;

/// <summary>
/// Its own object stays active while closed, so its OnEnable subscriptions keep listening.
/// </summary>
public class BaseUIItem : MonoBehaviour
{
    public Action<BaseUIItem> OnActivated;
    public Action<BaseUIItem> OnDeactivated;

    private void Awake()
    {
        OnAwake();
    }

    private void Start()
    {
        OnStart();
    }

    public virtual void OnAwake()
    {
    }

    public virtual void OnStart()
    {
    }

    public virtual void Activate()
    {
        ShowContent(true);
        if (OnActivated != null)
        {
            OnActivated(this);
        }
    }

    public virtual void Deactivate()
    {
        ShowContent(false);
        if (OnDeactivated != null)
        {
            OnDeactivated(this);
        }
    }

    protected virtual void ShowContent(bool show)
    {
        // Only direct children are switched; their own children keep their active flags.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(show);
        }
    }
}
