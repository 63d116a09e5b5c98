using System;

namespace UnityEngine
{
    public class Behaviour : UnityEngine.Component
    {
        public bool enabled { get { throw new NotImplementedException(); } set { } }
    }
}
