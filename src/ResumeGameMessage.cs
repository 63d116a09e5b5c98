/// <summary>
/// Singleton resume message; every sender shares the one Instance.
/// </summary>
public class ResumeGameMessage : Mercury.Event.BaseMessage
{
    private static ResumeGameMessage s_instance = new ResumeGameMessage();
    public static ResumeGameMessage Instance { get { return s_instance; } }
}
