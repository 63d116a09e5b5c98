namespace Mercury.UI
{
    public abstract class UIBinder : UnityEngine.MonoBehaviour
    {
        public string key;
        public abstract void Bind();
    }
}
