using System;

namespace UnityEngine.UI
{
    public class Toggle : UnityEngine.UI.Selectable
    {
        public bool isOn { get { throw new NotImplementedException(); } set { } }
    }
}
