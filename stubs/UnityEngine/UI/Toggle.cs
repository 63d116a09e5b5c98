// Stand-in for the Unity engine's UI Toggle: an on/off switch that a pointer click flips; a change of
// isOn invokes onValueChanged, and a ToggleGroup keeps one toggle of its group on.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : UnityEngine.UI.Selectable, IPointerClickHandler
    {
        private bool m_isOn;
        private ToggleGroup m_group;
        private Toggle.ToggleEvent m_onValueChanged = new Toggle.ToggleEvent();

        public Toggle.ToggleEvent onValueChanged
        {
            get { return m_onValueChanged; }
            set { m_onValueChanged = value; }
        }

        public ToggleGroup group
        {
            get { return m_group; }
            set
            {
                if (m_group != null)
                {
                    m_group.UnregisterToggle(this);
                }
                m_group = value;
                JoinGroup();
            }
        }

        /// <summary>
        /// Setting the value it already holds does nothing. Turning off the only toggle on in a group
        /// that does not allow switching off leaves it on, but onValueChanged is still invoked.
        /// </summary>
        public bool isOn
        {
            get { return m_isOn; }
            set
            {
                if (m_isOn == value)
                {
                    return;
                }
                m_isOn = value;
                if (m_group != null && IsActive())
                {
                    if (m_isOn || (!m_group.AnyTogglesOn() && !m_group.allowSwitchOff))
                    {
                        m_isOn = true;
                        m_group.NotifyToggleOn(this);
                    }
                }
                m_onValueChanged.Invoke(m_isOn);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable())
            {
                isOn = !isOn;
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            JoinGroup();
        }

        protected override void OnDisable()
        {
            if (m_group != null)
            {
                m_group.UnregisterToggle(this);
            }
            base.OnDisable();
        }

        private void JoinGroup()
        {
            if (m_group != null && IsActive())
            {
                m_group.RegisterToggle(this);
                if (m_isOn)
                {
                    m_group.NotifyToggleOn(this);
                }
            }
        }

        public class ToggleEvent : UnityEvent<bool>
        {
        }
    }
}
