using System;

/// <summary>
/// Asks the player a yes/no question (ConfirmationDialogUI shows it); the answer runs yesCallback
/// or noCallback.
/// </summary>
public class ShowConfirmationMessage : Mercury.Event.BaseMessage
{
    public string message;
    public Action noCallback;
    public string title;
    public Action yesCallback;
}
