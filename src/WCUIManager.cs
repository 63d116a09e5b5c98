using System;

public static class WCUIManager
{
    public static void ReleaseBackButtonInputFocus(IBackButtonResponder responder) { throw new NotImplementedException(); }
    public static void RequestBackButtonInputFocus(IBackButtonResponder responder) { throw new NotImplementedException(); }
}
