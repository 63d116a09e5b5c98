namespace UnityEngine
{
    public class ScriptableObject : UnityEngine.Object
    {
    }
}
