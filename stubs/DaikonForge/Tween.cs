using System;

namespace DaikonForge.Tween
{
    public class Tween<T> : DaikonForge.Tween.TweenBase
    {
        public static Tween<T> Obtain() { throw new NotImplementedException(); }
        public Tween<T> OnCompleted(TweenCallback function) { throw new NotImplementedException(); }
        public Tween<T> OnExecute(TweenAssignmentCallback<T> function) { throw new NotImplementedException(); }
        public Tween<T> Play() { throw new NotImplementedException(); }
        public Tween<T> SetAutoCleanup(bool autoCleanup) { throw new NotImplementedException(); }
        public Tween<T> SetDelay(float delay) { throw new NotImplementedException(); }
        public Tween<T> SetDuration(float duration) { throw new NotImplementedException(); }
        public Tween<T> SetEasing(TweenEasingCallback function) { throw new NotImplementedException(); }
        public Tween<T> SetEndValue(T value) { throw new NotImplementedException(); }
        public Tween<T> SetLoopType(TweenLoopType loopType) { throw new NotImplementedException(); }
        public Tween<T> SetStartValue(T value) { throw new NotImplementedException(); }
        public Tween<T> SetUpdateType(TweenUpdateType updateType) { throw new NotImplementedException(); }
        public Tween<T> Stop() { throw new NotImplementedException(); }
    }
}
