/// <summary>
/// Message naming a stage and whether its in-game UI plays or upgrades.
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
