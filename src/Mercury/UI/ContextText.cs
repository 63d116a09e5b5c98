using UnityEngine;
using UnityEngine.UI;

namespace Mercury.UI
{
    /// <summary>
    /// Shows the UIContext value under key in the object's Text, through format.
    /// </summary>
    public class ContextText : UIBinder
    {
        public string format;

        public override void Bind()
        {
            GetComponent<Text>().text = string.Format(format, UIContext.Get<object>(key));
        }
    }
}
