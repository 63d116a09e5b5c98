using System;

public class ShowReviewUsMessage : Mercury.Event.BaseMessage
{
    public ShowReviewUsMessage() { throw new NotImplementedException(); }
    public Action noCB;
    public Action yesCB;
}
