/// <summary>
/// Carries only the amount; it holds no reference to the customer.
/// </summary>
public class CustomerPayMessage : Mercury.Event.BaseMessage
{
    public int amount;
}
