namespace UnityEngine
{
    public class Texture : UnityEngine.Object
    {
    }
}
