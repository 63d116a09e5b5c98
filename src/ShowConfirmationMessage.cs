using System;

public class ShowConfirmationMessage : Mercury.Event.BaseMessage
{
    public ShowConfirmationMessage() { throw new NotImplementedException(); }
    public string message;
    public Action noCallback;
    public string title;
    public Action yesCallback;
}
