using System;

public abstract class AbstractCollectionBookView : UnityEngine.MonoBehaviour
{
    protected ICollectionBook m_activeEntry;
    public void SetData(ICollectionBook[] data) { throw new NotImplementedException(); }
    protected abstract void UpdateActiveView(ICollectionBook data);
}
