using Mercury.UI;
using UnityEngine.UI;

/// <summary>
/// Lists the ingredients of the IOrder under key in the plate's Text.
/// </summary>
public class PlateRecipeBinder : AbstractRecipeBinder
{
    public override void Bind()
    {
        GetComponentInChildren<Text>().text = UIContext.Get<IOrder>(key).ToString();
    }
}
