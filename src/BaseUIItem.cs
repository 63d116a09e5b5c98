using System;
using UnityEngine;

/// <summary>
/// A part of the UI that opens and closes. Its own object stays active while it is closed, so
/// what it subscribed in OnEnable keeps listening: Activate shows its content (its child objects)
/// and Deactivate hides it. OnAwake and OnStart run from Awake and Start; a subclass with a Start
/// of its own calls OnStart itself.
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
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(show);
        }
    }
}
