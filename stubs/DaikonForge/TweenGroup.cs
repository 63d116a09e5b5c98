// Stand-in for DaikonForge Tween's TweenGroup: plays its tweens one after another or all at once, and may loop.
using System.Collections.Generic;

namespace DaikonForge.Tween
{
    public class TweenGroup : DaikonForge.Tween.TweenBase
    {
        private readonly List<TweenBase> m_tweens = new List<TweenBase>();
        private readonly List<TweenBase> m_running = new List<TweenBase>();
        private TweenGroupMode m_mode = TweenGroupMode.Sequential;
        private int m_index;

        public static TweenGroup Obtain()
        {
            return new TweenGroup();
        }

        public TweenGroup SetMode(TweenGroupMode mode)
        {
            m_mode = mode;
            return this;
        }

        public TweenGroup SetLoopType(TweenLoopType loopType)
        {
            m_loopType = loopType;
            return this;
        }

        public TweenGroup SetAutoCleanup(bool autoCleanup)
        {
            m_autoCleanup = autoCleanup;
            return this;
        }

        public TweenGroup SetUpdateType(TweenUpdateType updateType)
        {
            m_updateType = updateType;
            return this;
        }

        public TweenGroup AppendTween(params TweenBase[] tweens)
        {
            m_tweens.AddRange(tweens);
            return this;
        }

        public TweenGroup AppendDelay(float seconds)
        {
            m_tweens.Add(new TweenDelay(seconds));
            return this;
        }

        public TweenGroup OnStarted(TweenCallback function)
        {
            m_onStarted = function;
            return this;
        }

        public TweenGroup OnCompleted(TweenCallback function)
        {
            m_onCompleted = function;
            return this;
        }

        public TweenGroup Play()
        {
            StartPlaying();
            return this;
        }

        public override void Release()
        {
            base.Release();
            foreach (TweenBase tween in m_tweens)
            {
                tween.Release();
            }
            m_tweens.Clear();
            m_running.Clear();
        }

        internal override void Begin()
        {
            base.Begin();
            Restart();
        }

        private void Restart()
        {
            m_index = 0;
            m_running.Clear();
            if (m_mode == TweenGroupMode.Concurrent)
            {
                m_running.AddRange(m_tweens);
            }
            else if (m_tweens.Count > 0)
            {
                m_running.Add(m_tweens[0]);
            }
            foreach (TweenBase tween in m_running)
            {
                tween.Begin();
            }
        }

        internal override float Advance(float deltaTime)
        {
            float left = m_mode == TweenGroupMode.Concurrent ? AdvanceConcurrent(deltaTime) : AdvanceSequential(deltaTime);
            if (left < 0f || m_loopType == TweenLoopType.None)
            {
                return left;
            }
            Restart();
            return -1f;
        }

        private float AdvanceSequential(float deltaTime)
        {
            while (m_running.Count > 0)
            {
                TweenBase tween = m_running[0];
                deltaTime = tween.Advance(deltaTime);
                if (deltaTime < 0f)
                {
                    return -1f;
                }
                m_running.Clear();
                tween.Complete();
                m_index++;
                if (m_index < m_tweens.Count)
                {
                    m_running.Add(m_tweens[m_index]);
                    m_tweens[m_index].Begin();
                }
            }
            return deltaTime;
        }

        private float AdvanceConcurrent(float deltaTime)
        {
            float left = deltaTime;
            foreach (TweenBase tween in m_running.ToArray())
            {
                float tweenLeft = tween.Advance(deltaTime);
                if (tweenLeft >= 0f)
                {
                    m_running.Remove(tween);
                    tween.Complete();
                    left = System.Math.Min(left, tweenLeft);
                }
            }
            return m_running.Count > 0 ? -1f : left;
        }

        private class TweenDelay : TweenBase
        {
            private readonly float m_seconds;
            private float m_elapsed;

            public TweenDelay(float seconds)
            {
                m_seconds = seconds;
            }

            internal override void Begin()
            {
                m_elapsed = 0f;
            }

            internal override float Advance(float deltaTime)
            {
                m_elapsed += deltaTime;
                return m_elapsed + c_timeTolerance >= m_seconds ? System.Math.Max(0f, m_elapsed - m_seconds) : -1f;
            }
        }
    }
}
