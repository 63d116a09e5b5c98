using UnityEngine;

namespace Mercury.UI
{
    /// <summary>
    /// While enabled, it is bound each time its key is stored (see UIContext.Store), and once as it
    /// is enabled when its key already holds a value.
    /// </summary>
    public abstract class UIBinder : MonoBehaviour
    {
        public string key;

        public abstract void Bind();

        protected virtual void OnEnable()
        {
            UIContext.AddBinder(this);
        }

        protected virtual void OnDisable()
        {
            UIContext.RemoveBinder(this);
        }
    }
}
