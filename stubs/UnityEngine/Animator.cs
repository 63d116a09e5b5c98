using System;

namespace UnityEngine
{
    public class Animator : UnityEngine.Behaviour
    {
        public void ResetTrigger(string name) { throw new NotImplementedException(); }
        public void SetInteger(string name, int value) { throw new NotImplementedException(); }
        public void SetTrigger(string name) { throw new NotImplementedException(); }
    }
}
