using System;

namespace UnityEngine
{
    public class TextAsset : UnityEngine.Object
    {
        public string text { get { throw new NotImplementedException(); } }
    }
}
