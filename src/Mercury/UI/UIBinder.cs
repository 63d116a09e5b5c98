using UnityEngine;

namespace Mercury.UI
{
    /// <summary>
    /// Shows the UIContext value under key. While enabled it is bound on every store of its key
    /// (see UIContext.Store), and once on enabling.
    /// </summary>
    public abstract class UIBinder : MonoBehaviour
    {
        public string key;

        public abstract void Bind();

        protected virtual void OnEnable()
        {
            UIContext.AddBinder(this);
            Bind();
        }

        protected virtual void OnDisable()
        {
            UIContext.RemoveBinder(this);
        }
    }
}
