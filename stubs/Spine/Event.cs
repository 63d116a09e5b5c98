// Stand-in for the Spine runtime's Event: a named key on an animation's timeline.
namespace Spine
{
    public class Event
    {
        private readonly float m_time;

        public Event(string name, float time)
        {
            m_time = time;
        }

        public float Time
        {
            get { return m_time; }
        }
    }
}
