// Stand-in for the Unity engine's UnityEngine.UI.Slider, written from the project's callers.
// value is kept inside [minValue, maxValue]; normalizedValue is its 0..1 position in that range.
namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        private float m_MinValue = 0.0f;
        private float m_MaxValue = 1.0f;
        private float m_Value = 0.0f;

        public float minValue
        {
            get { return m_MinValue; }
            set { m_MinValue = value; m_Value = ClampValue(m_Value); }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; m_Value = ClampValue(m_Value); }
        }

        public virtual float value
        {
            get { return m_Value; }
            // Clamps without raising a change event, unlike Unity, which invokes onValueChanged
            // when the value changes.
            set { m_Value = ClampValue(value); }
        }

        public float normalizedValue
        {
            get
            {
                if (m_MinValue == m_MaxValue)
                {
                    return 0.0f;
                }
                return (m_Value - m_MinValue) / (m_MaxValue - m_MinValue);
            }
            set { this.value = m_MinValue + (m_MaxValue - m_MinValue) * Mathf.Clamp01(value); }
        }

        private float ClampValue(float input)
        {
            return Mathf.Clamp(input, m_MinValue, m_MaxValue);
        }
    }
}
