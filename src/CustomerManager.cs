using System;

public class CustomerManager
{
    public CustomerManager(CustomerView view, OrderTemplate template, float maxEmptyTime) { throw new NotImplementedException(); }
    public int CustomerOnQueue { get { throw new NotImplementedException(); } }
    public bool HasMoreCustomer { get { throw new NotImplementedException(); } }
    public float Progress { get { throw new NotImplementedException(); } }
    public int RemainingCustomer { get { throw new NotImplementedException(); } }
    public float RemainingTime { get { throw new NotImplementedException(); } }
    public void Reset() { throw new NotImplementedException(); }
    public void Reset(float completionRatio) { throw new NotImplementedException(); }
    public void SetData(IStage stage, int poolSize) { throw new NotImplementedException(); }
    public void Start() { throw new NotImplementedException(); }
    public void Stop() { throw new NotImplementedException(); }
}
