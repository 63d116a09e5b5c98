using System;

namespace RSG
{
    public class Promise : RSG.IPromise
    {
        public Promise() { throw new NotImplementedException(); }
        public void Resolve() { throw new NotImplementedException(); }
    }
}
