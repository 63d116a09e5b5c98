using System;

namespace DaikonForge.Tween
{
    public abstract class TweenBase
    {
        public virtual void Release() { throw new NotImplementedException(); }
    }
}
