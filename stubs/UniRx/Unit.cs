using System;

namespace UniRx
{
    public struct Unit
    {
        public static Unit Default { get { throw new NotImplementedException(); } }
    }
}
