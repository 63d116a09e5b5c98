using System;

namespace UnityEngine
{
    public sealed class WaitForSeconds : UnityEngine.YieldInstruction
    {
        public WaitForSeconds(float seconds) { throw new NotImplementedException(); }
    }
}
