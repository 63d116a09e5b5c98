namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : UnityEngine.UI.Graphic
    {
    }
}
