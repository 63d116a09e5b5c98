using System;

public class Customer
{
    public static void ClearPool() { throw new NotImplementedException(); }
    public static void Init() { throw new NotImplementedException(); }
}
