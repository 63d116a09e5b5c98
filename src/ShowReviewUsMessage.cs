using System;

/// <summary>
/// Asks the player to review the game in the store; yesCB opens the store, and either answer
/// marks the game reviewed.
/// </summary>
public class ShowReviewUsMessage : Mercury.Event.BaseMessage
{
    public Action noCB;
    public Action yesCB;
}
