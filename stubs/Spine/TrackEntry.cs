using System;

namespace Spine
{
    public class TrackEntry
    {
        public Animation Animation { get { throw new NotImplementedException(); } }
    }
}
