using System;

namespace DaikonForge.Tween
{
    public class TweenGroup : DaikonForge.Tween.TweenBase
    {
        public static TweenGroup Obtain() { throw new NotImplementedException(); }
        public TweenGroup AppendDelay(float seconds) { throw new NotImplementedException(); }
        public TweenGroup AppendTween(params TweenBase[] tweens) { throw new NotImplementedException(); }
        public TweenGroup OnCompleted(TweenCallback function) { throw new NotImplementedException(); }
        public TweenGroup OnStarted(TweenCallback function) { throw new NotImplementedException(); }
        public TweenGroup Play() { throw new NotImplementedException(); }
        public TweenGroup SetAutoCleanup(bool autoCleanup) { throw new NotImplementedException(); }
        public TweenGroup SetLoopType(TweenLoopType loopType) { throw new NotImplementedException(); }
        public TweenGroup SetMode(TweenGroupMode mode) { throw new NotImplementedException(); }
        public TweenGroup SetUpdateType(TweenUpdateType updateType) { throw new NotImplementedException(); }
    }
}
