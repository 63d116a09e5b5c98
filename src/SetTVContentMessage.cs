using System;

public class SetTVContentMessage : Mercury.Event.BaseMessage
{
    public IStage stage;
    public static SetTVContentMessage Obtain() { throw new NotImplementedException(); }
}
