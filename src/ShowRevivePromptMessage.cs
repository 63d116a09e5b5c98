/// <summary>
/// Singleton revive-prompt message; every sender shares the one Instance.
/// </summary>
public class ShowRevivePromptMessage : Mercury.Event.BaseMessage
{
    private static ShowRevivePromptMessage s_instance = new ShowRevivePromptMessage();
    public static ShowRevivePromptMessage Instance { get { return s_instance; } }
}
