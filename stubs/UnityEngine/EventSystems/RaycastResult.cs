using System;

namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject { get { throw new NotImplementedException(); } set { } }
    }
}
