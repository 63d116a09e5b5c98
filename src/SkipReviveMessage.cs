using System;

public class SkipReviveMessage : Mercury.Event.BaseMessage
{
    public SkipReviveMessage() { throw new NotImplementedException(); }
}
