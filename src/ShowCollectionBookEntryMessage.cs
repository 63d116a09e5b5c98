/// <summary>
/// Message carrying one collection book entry in its entry field.
/// </summary>
public class ShowCollectionBookEntryMessage : Mercury.Event.BaseMessage
{
    public ICollectionBook entry;
}
