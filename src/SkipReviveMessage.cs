/// <summary>
/// Has no fields, so only its type tells subscribers anything.
/// </summary>
public class SkipReviveMessage : Mercury.Event.BaseMessage
{
}
