using System;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        public void AddListener(UnityAction call) { throw new NotImplementedException(); }
    }
}
