using System;

public class IapItem
{
    public static float HighestSpending { get { throw new NotImplementedException(); } }
    public int Amount { get { throw new NotImplementedException(); } }
    public string Pid { get { throw new NotImplementedException(); } }
    public string Tag { get { throw new NotImplementedException(); } }
    public static IapItem Get(string id) { throw new NotImplementedException(); }
    public static void Init() { throw new NotImplementedException(); }

    public enum IAPItemType
    {
        GOLD,
        MONEY,
    }
}
