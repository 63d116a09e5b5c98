// Stand-in for DaikonForge Tween's Tween<T>: moves a value from a start to an end value over frames.
using System;

namespace DaikonForge.Tween
{
    public class Tween<T> : DaikonForge.Tween.TweenBase
    {
        private static readonly Func<T, T, float, T> s_lerp = TweenInterpolation.Get<T>();

        private T m_startValue;
        private T m_endValue;
        private float m_duration = 1f;
        private float m_delay;
        private float m_elapsed;
        private TweenEasingCallback m_easing = TweenEasingFunctions.Linear;
        private TweenAssignmentCallback<T> m_onExecute;

        /// <summary>
        /// Makes a fresh tween on each call, where the library hands out pooled instances; Release
        /// here only stops the tween and drops its callbacks, and returns nothing to a pool.
        /// </summary>
        public static Tween<T> Obtain()
        {
            return new Tween<T>();
        }

        public Tween<T> SetStartValue(T value)
        {
            m_startValue = value;
            return this;
        }

        public Tween<T> SetEndValue(T value)
        {
            m_endValue = value;
            return this;
        }

        public Tween<T> SetDuration(float duration)
        {
            m_duration = duration;
            return this;
        }

        public Tween<T> SetDelay(float delay)
        {
            m_delay = delay;
            return this;
        }

        public Tween<T> SetEasing(TweenEasingCallback function)
        {
            m_easing = function;
            return this;
        }

        public Tween<T> SetLoopType(TweenLoopType loopType)
        {
            m_loopType = loopType;
            return this;
        }

        public Tween<T> SetAutoCleanup(bool autoCleanup)
        {
            m_autoCleanup = autoCleanup;
            return this;
        }

        public Tween<T> SetUpdateType(TweenUpdateType updateType)
        {
            m_updateType = updateType;
            return this;
        }

        public Tween<T> OnExecute(TweenAssignmentCallback<T> function)
        {
            m_onExecute = function;
            return this;
        }

        public Tween<T> OnCompleted(TweenCallback function)
        {
            m_onCompleted = function;
            return this;
        }

        /// <summary>
        /// A tween that is already playing starts over.
        /// </summary>
        public Tween<T> Play()
        {
            StartPlaying();
            return this;
        }

        public Tween<T> Stop()
        {
            StopPlaying();
            return this;
        }

        public override void Release()
        {
            base.Release();
            m_onExecute = null;
        }

        internal override void Begin()
        {
            m_elapsed = 0f;
            base.Begin();
        }

        internal override float Advance(float deltaTime)
        {
            m_elapsed += deltaTime;
            float time = m_elapsed - m_delay;
            if (time + c_timeTolerance < 0f)
            {
                return -1f;
            }
            time = Math.Max(0f, time);

            if (m_loopType == TweenLoopType.None || m_duration <= 0f)
            {
                if (time + c_timeTolerance >= m_duration)
                {
                    Assign(1f);
                    return Math.Max(0f, time - m_duration);
                }
                Assign(time / m_duration);
                return -1f;
            }

            int cycle = (int)((time + c_timeTolerance) / m_duration);
            float progress = Math.Max(0f, time - cycle * m_duration) / m_duration;
            if (m_loopType == TweenLoopType.Pingpong && cycle % 2 == 1)
            {
                progress = 1f - progress;
            }
            Assign(progress);
            return -1f;
        }

        private void Assign(float progress)
        {
            if (m_onExecute != null)
            {
                m_onExecute(s_lerp(m_startValue, m_endValue, m_easing(progress)));
            }
        }
    }
}
