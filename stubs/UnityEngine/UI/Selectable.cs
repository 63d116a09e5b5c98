using System;

namespace UnityEngine.UI
{
    public class Selectable : UnityEngine.EventSystems.UIBehaviour
    {
        public bool interactable { get { throw new NotImplementedException(); } set { } }
    }
}
