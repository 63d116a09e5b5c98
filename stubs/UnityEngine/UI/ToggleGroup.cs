// Stand-in for the Unity engine's UI ToggleGroup: at most one of its toggles is on (tabs).
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class ToggleGroup : UnityEngine.EventSystems.UIBehaviour
    {
        private bool m_allowSwitchOff;
        [NonSerialized]
        private List<Toggle> m_toggles = new List<Toggle>();

        public bool allowSwitchOff
        {
            get { return m_allowSwitchOff; }
            set { m_allowSwitchOff = value; }
        }

        public void RegisterToggle(Toggle toggle)
        {
            if (!m_toggles.Contains(toggle))
            {
                m_toggles.Add(toggle);
            }
        }

        public void UnregisterToggle(Toggle toggle)
        {
            m_toggles.Remove(toggle);
        }

        public bool AnyTogglesOn()
        {
            return m_toggles.Exists(toggle => toggle.isOn);
        }

        /// <summary>
        /// Unity throws an ArgumentException for a toggle outside the group; this stub skips that
        /// check.
        /// </summary>
        public void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle other in m_toggles.ToArray())
            {
                if (other != toggle)
                {
                    other.isOn = false;
                }
            }
        }
    }
}
