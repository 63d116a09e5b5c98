using System;

public class UpgradeStageMessage : Mercury.Event.BaseMessage
{
    public UpgradeStageMessage() { throw new NotImplementedException(); }
    public string stageId;
}
