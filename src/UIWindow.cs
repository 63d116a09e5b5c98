/// <summary>
/// A window that shows and hides with the view it belongs to (see BaseUIItem).
/// </summary>
public class UIWindow : BaseUIItem
{
}
