// Stand-in for the Unity engine's UnityEngine.UI.Toggle, written from the project's callers.
namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        private bool m_IsOn;

        public bool isOn
        {
            get { return m_IsOn; }
            set { m_IsOn = value; }
        }
    }
}
