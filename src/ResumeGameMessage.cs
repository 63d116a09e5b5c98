/// <summary>
/// Asks the paused game mode to go on; sent as the shared instance or as a new one.
/// </summary>
public class ResumeGameMessage : Mercury.Event.BaseMessage
{
    private static ResumeGameMessage s_instance = new ResumeGameMessage();
    public static ResumeGameMessage Instance { get { return s_instance; } }
}
