using System;

public class ResumeGameMessage : Mercury.Event.BaseMessage
{
    public ResumeGameMessage() { throw new NotImplementedException(); }
    public static ResumeGameMessage Instance { get { throw new NotImplementedException(); } }
}
