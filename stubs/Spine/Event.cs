// Stand-in for the Spine runtime's Event: a named key on an animation's timeline.
namespace Spine
{
    public class Event
    {
        private readonly string m_name;
        private readonly float m_time;

        public Event(string name, float time)
        {
            m_name = name;
            m_time = time;
        }

        public string Name
        {
            get { return m_name; }
        }

        public float Time
        {
            get { return m_time; }
        }
    }
}
