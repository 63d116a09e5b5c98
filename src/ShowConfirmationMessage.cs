using System;

/// <summary>
/// Asks the player a yes/no question (ConfirmationDialogUI); a missing callback only closes.
/// </summary>
public class ShowConfirmationMessage : Mercury.Event.BaseMessage
{
    public string title;
    public string message;
    public Action yesCallback;
    public Action noCallback;
}
