using System;

namespace UnityEngine.UI.Extensions
{
    public class VRInputModule
    {
        public static Vector3 cursorPosition;
        public static void PointerEnter(GameObject obj) { throw new NotImplementedException(); }
        public static void PointerExit(GameObject obj) { throw new NotImplementedException(); }
        public static void PointerSubmit(GameObject obj) { throw new NotImplementedException(); }
    }
}
