using System;

public class ConfirmReviveMessage : Mercury.Event.BaseMessage
{
    public ConfirmReviveMessage() { throw new NotImplementedException(); }
}
