// Stand-in for the Unity engine's AndroidJavaClass: a Java class of the in-memory Android model (see AndroidJavaObject).
namespace UnityEngine
{
    public class AndroidJavaClass : UnityEngine.AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
