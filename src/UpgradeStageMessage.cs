public class UpgradeStageMessage : Mercury.Event.BaseMessage
{
    public string stageId;

    /// <summary>
    /// The start dialog's sender keeps and resends it, so it is not released after dispatch.
    /// </summary>
    public UpgradeStageMessage()
    {
        autoRelease = false;
    }
}
