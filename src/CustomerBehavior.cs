using System;
using System.Collections.Generic;

public class CustomerBehavior : UnityEngine.MonoBehaviour
{
    public static LinkedList<CustomerBehavior> customerList;
    public bool IsOrdering { get { throw new NotImplementedException(); } }
    public IOrder Order { get { throw new NotImplementedException(); } }
    public float Progress { get { throw new NotImplementedException(); } }
    public void GoAway() { throw new NotImplementedException(); }
    public void Serve() { throw new NotImplementedException(); }
}
