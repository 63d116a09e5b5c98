using System;

namespace Spine
{
    public class Animation
    {
        public string name { get { throw new NotImplementedException(); } }
    }
}
