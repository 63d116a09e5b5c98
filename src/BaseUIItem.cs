using System;

public class BaseUIItem : UnityEngine.MonoBehaviour
{
    public Action<BaseUIItem> OnActivated;
    public Action<BaseUIItem> OnDeactivated;
    public virtual void Activate() { throw new NotImplementedException(); }
    public virtual void Deactivate() { throw new NotImplementedException(); }
    public virtual void OnAwake() { throw new NotImplementedException(); }
    public virtual void OnStart() { throw new NotImplementedException(); }
}
