/// <summary>
/// Asks the in-game UI for the play or the upgrade layout of a stage.
/// </summary>
public class ShowInGameUIMessage : Mercury.Event.BaseMessage
{
    public string stageId;
    public ShowInGameUIMessage.InGameUIType uiType;

    public enum InGameUIType
    {
        PlayMode,
        UpgradeMode,
    }
}
