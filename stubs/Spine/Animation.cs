// Stand-in for the Spine runtime's Animation: a named animation with its length and its timed events.
namespace Spine
{
    public class Animation
    {
        private readonly string m_name;
        internal readonly float m_duration;
        internal readonly Event[] m_events;

        internal Animation(string name, float duration, Event[] events)
        {
            m_name = name;
            m_duration = duration;
            m_events = events;
        }

        public string name
        {
            get { return m_name; }
        }
    }
}
