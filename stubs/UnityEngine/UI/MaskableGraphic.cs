// Stand-in for the Unity engine's UI MaskableGraphic: a Graphic that masks may clip.
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : UnityEngine.UI.Graphic
    {
    }
}
