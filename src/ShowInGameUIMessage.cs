using System;

public class ShowInGameUIMessage : Mercury.Event.BaseMessage
{
    public ShowInGameUIMessage() { throw new NotImplementedException(); }
    public string stageId;
    public ShowInGameUIMessage.InGameUIType uiType;

    public enum InGameUIType
    {
        PlayMode,
        UpgradeMode,
    }
}
