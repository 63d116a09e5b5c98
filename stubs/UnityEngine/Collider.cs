namespace UnityEngine
{
    public class Collider : UnityEngine.Component
    {
    }
}
