using System;

namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition { get { throw new NotImplementedException(); } }
        public static Touch[] touches { get { throw new NotImplementedException(); } }
        public static bool GetMouseButton(int button) { throw new NotImplementedException(); }
        public static bool GetMouseButtonDown(int button) { throw new NotImplementedException(); }
        public static Touch GetTouch(int index) { throw new NotImplementedException(); }
    }
}
