using System;

namespace UnityEngine
{
    public sealed class CanvasGroup : UnityEngine.Behaviour
    {
        public float alpha { get { throw new NotImplementedException(); } set { } }
        public bool blocksRaycasts { get { throw new NotImplementedException(); } set { } }
    }
}
