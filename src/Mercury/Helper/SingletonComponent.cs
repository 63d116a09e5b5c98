namespace Mercury.Helper
{
    public class SingletonComponent<T> : UnityEngine.MonoBehaviour
    {
        protected static SingletonComponent<T> _Instance;
    }
}
