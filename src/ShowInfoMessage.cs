using System;

public class ShowInfoMessage : Mercury.Event.BaseMessage
{
    public ShowInfoMessage() { throw new NotImplementedException(); }
    public string message;
}
