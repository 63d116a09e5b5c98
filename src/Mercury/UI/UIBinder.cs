using UnityEngine;

namespace Mercury.UI
{
    /// <summary>
    /// Shows the UIContext value under key: while enabled it is bound when its key is stored (see
    /// UIContext.Store).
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
