/// <summary>
/// The group of the stage start dialog (StartGameConfirmationDialog) and its buttons: it opens
/// when a playable stage is selected and closes on its close button or the back key.
/// </summary>
public class ConfirmationDialogUIGroup : UIDialogWindow
{
}
