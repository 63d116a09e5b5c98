namespace Mercury.StatSystem
{
    /// <summary>
    /// A factor applied to a stat while the modifier stands.
    /// </summary>
    public class BaseModifier
    {
        private float m_value;

        public BaseModifier(float value)
        {
            m_value = value;
        }

        public float Value { get { return m_value; } }
    }
}
