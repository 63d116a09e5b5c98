/// <summary>
/// A message type that carries no data of its own.
/// </summary>
public class CustomerLeaveMessage : Mercury.Event.BaseMessage
{
}
