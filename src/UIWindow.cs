/// <summary>
/// A window type that adds nothing to BaseUIItem; UIDialogWindow builds on it.
/// </summary>
public class UIWindow : BaseUIItem
{
}
