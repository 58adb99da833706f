// Stand-in for the Unity engine's UnityEngine.UI.InputField, written from the project's callers.
// The text is kept, cut to characterLimit when that is above 0, and shown by its text component (as Unity's label);
// focus handling is a placeholder. As Unity's, it makes its caret object when first enabled: the first sibling of its
// text component.
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        private string m_Text = string.Empty;
        private int m_CharacterLimit;
        private Text m_TextComponent;
        private RectTransform m_Caret;

        public string text
        {
            get { return m_Text; }
            set
            {
                m_Text = Limit(value ?? string.Empty);
                if (m_TextComponent != null)
                    m_TextComponent.text = m_Text;
            }
        }

        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set { m_CharacterLimit = value; text = m_Text; }
        }

        public Text textComponent
        {
            get { return m_TextComponent; }
            set { m_TextComponent = value; }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (m_Caret != null || m_TextComponent == null)
                return;
            GameObject caret = new GameObject(transform.name + " Input Caret");
            m_Caret = caret.AddComponent<RectTransform>();
            caret.transform.SetParent(m_TextComponent.transform.parent, false);
            caret.transform.SetAsFirstSibling();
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
