using System;

/// <summary>
/// Either answer marks the game reviewed.
/// </summary>
public class ShowReviewUsMessage : Mercury.Event.BaseMessage
{
    public string title;
    public string message;
    public Action noCB;
    public Action yesCB;
}
