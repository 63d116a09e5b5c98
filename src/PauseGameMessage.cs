/// <summary>
/// Singleton pause message; every sender shares the one Instance.
/// </summary>
public class PauseGameMessage : Mercury.Event.BaseMessage
{
    private static PauseGameMessage s_instance = new PauseGameMessage();
    public static PauseGameMessage Instance { get { return s_instance; } }
}
