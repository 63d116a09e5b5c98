/*
 * Holds a fixed float value set at construction, such as the factor TimeManager multiplies.
 */
namespace Mercury.StatSystem
{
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
