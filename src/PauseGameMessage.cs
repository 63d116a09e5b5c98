using System;

public class PauseGameMessage : Mercury.Event.BaseMessage
{
    public static PauseGameMessage Instance { get { throw new NotImplementedException(); } }
}
