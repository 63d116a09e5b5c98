using System;

public class ShowRevivePromptMessage : Mercury.Event.BaseMessage
{
    public static ShowRevivePromptMessage Instance { get { throw new NotImplementedException(); } }
}
