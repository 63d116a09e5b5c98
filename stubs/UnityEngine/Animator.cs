// Stand-in for the Unity engine's Animator: no animation plays here; its parameters and triggers are kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : UnityEngine.Behaviour
    {
        private readonly Dictionary<string, int> m_integers = new Dictionary<string, int>();
        private readonly HashSet<string> m_triggers = new HashSet<string>();

        /// <summary>
        /// A trigger stays set until ResetTrigger, since no state machine consumes it here.
        /// </summary>
        public bool GetBool(string name)
        {
            return m_triggers.Contains(name);
        }

        public int GetInteger(string name)
        {
            int value;
            m_integers.TryGetValue(name, out value);
            return value;
        }

        public void ResetTrigger(string name)
        {
            m_triggers.Remove(name);
        }

        public void SetInteger(string name, int value)
        {
            m_integers[name] = value;
        }

        public void SetTrigger(string name)
        {
            m_triggers.Add(name);
        }
    }
}
