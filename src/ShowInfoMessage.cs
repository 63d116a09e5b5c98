/// <summary>
/// A line of information for the player.
/// </summary>
public class ShowInfoMessage : Mercury.Event.BaseMessage
{
    public string message;
}
