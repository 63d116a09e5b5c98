// Stand-in for the Spine runtime's TrackEntry: one animation playing (or queued) on a track.
namespace Spine
{
    public class TrackEntry
    {
        private readonly Animation m_animation;
        internal readonly bool m_loop;
        internal float m_delay;
        internal float m_time;
        internal TrackEntry m_next;
        internal bool m_started;
        internal bool m_completed;

        internal TrackEntry(Animation animation, bool loop, float delay)
        {
            m_animation = animation;
            m_loop = loop;
            m_delay = delay;
        }

        public Animation Animation
        {
            get { return m_animation; }
        }
    }
}
