using System;

public class VIP
{
    public string Pid { get { throw new NotImplementedException(); } }
    public static VIP[] GetAll() { throw new NotImplementedException(); }
    public static void Init() { throw new NotImplementedException(); }
    public void SetSubscribeStatus(bool status) { throw new NotImplementedException(); }
}
