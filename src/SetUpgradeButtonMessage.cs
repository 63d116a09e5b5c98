using System;

public class SetUpgradeButtonMessage : Mercury.Event.BaseMessage
{
    public OrderTemplate orderTemplate;
    public World world;
    public static SetUpgradeButtonMessage Obtain() { throw new NotImplementedException(); }
}
