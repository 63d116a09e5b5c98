using System;

public class ShowCollectionBookEntryMessage : Mercury.Event.BaseMessage
{
    public ShowCollectionBookEntryMessage() { throw new NotImplementedException(); }
    public ICollectionBook entry;
}
