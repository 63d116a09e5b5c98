using System;

namespace Mercury.Helper
{
    public class Timer
    {
        public Timer(float duration) { throw new NotImplementedException(); }
        public Timer(float duration, bool autoStart, Timer.UpdateType updateType) { throw new NotImplementedException(); }
        public float NormalizedTime { get { throw new NotImplementedException(); } }
        public event Action onComplete;
        public void Reset() { throw new NotImplementedException(); }
        public void Start() { throw new NotImplementedException(); }
        public void Stop() { throw new NotImplementedException(); }

        public enum UpdateType
        {
            Unscaled,
        }
    }
}
