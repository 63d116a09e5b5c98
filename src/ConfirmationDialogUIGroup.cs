/// <summary>
/// A dialog window type that adds nothing to UIDialogWindow.
/// </summary>
public class ConfirmationDialogUIGroup : UIDialogWindow
{
}
