using System;

/// <summary>
/// A missing callback only closes.
/// </summary>
public class ShowConfirmationMessage : Mercury.Event.BaseMessage
{
    public string title;
    public string message;
    public Action yesCallback;
    public Action noCallback;
}
