/// <summary>
/// Carries one text, which PopUpUI shows without a title and with OK.
/// </summary>
public class ShowInfoMessage : Mercury.Event.BaseMessage
{
    public string message;
}
