// Stand-in for the Unity engine's Texture2D: a blank image of a given size.
namespace UnityEngine
{
    public sealed class Texture2D : UnityEngine.Texture
    {
        public Texture2D(int width, int height) : base(width, height)
        {
        }
    }
}
