// Stand-in for the Unity engine's UnityEngine.UI.InputField, written from the project's callers.
// The text is kept and cut to characterLimit when that is above 0; focus handling is a placeholder.
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        private string m_Text = string.Empty;
        private int m_CharacterLimit;
        private Text m_TextComponent;

        public string text
        {
            get { return m_Text; }
            set { m_Text = Limit(value ?? string.Empty); }
        }

        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set { m_CharacterLimit = value; m_Text = Limit(m_Text); }
        }

        public Text textComponent
        {
            get { return m_TextComponent; }
            set { m_TextComponent = value; }
        }

        public void ActivateInputField()
        {
        }

        public void DeactivateInputField()
        {
        }

        private string Limit(string input)
        {
            if (m_CharacterLimit > 0 && input.Length > m_CharacterLimit)
            {
                return input.Substring(0, m_CharacterLimit);
            }
            return input;
        }
    }
}
