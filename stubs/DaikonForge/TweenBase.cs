// Stand-in for DaikonForge Tween's TweenBase: what every tween and group shares (loop, update type, clean-up, callbacks).
namespace DaikonForge.Tween
{
    public abstract class TweenBase
    {
        // Frame times add up in float, so 50 steps of 0.02 may fall just short of 1 second.
        internal const float c_timeTolerance = 1e-4f;

        internal TweenLoopType m_loopType = TweenLoopType.None;
        internal TweenUpdateType m_updateType = TweenUpdateType.Update;
        internal bool m_autoCleanup;
        internal bool m_isPlaying;
        internal TweenCallback m_onStarted;
        internal TweenCallback m_onCompleted;

        /// <summary>
        /// Moves the tween on by deltaTime. Returns -1 while it runs, else the time left over past
        /// its end.
        /// </summary>
        internal abstract float Advance(float deltaTime);

        internal virtual void Begin()
        {
            if (m_onStarted != null)
            {
                m_onStarted(this);
            }
        }

        internal void Complete()
        {
            if (m_onCompleted != null)
            {
                m_onCompleted(this);
            }
        }

        internal void StartPlaying()
        {
            m_isPlaying = true;
            Begin();
            TweenRunner.Add(this);
        }

        internal void StopPlaying()
        {
            m_isPlaying = false;
            TweenRunner.Remove(this);
        }

        public virtual void Release()
        {
            StopPlaying();
            m_onStarted = null;
            m_onCompleted = null;
        }
    }
}
