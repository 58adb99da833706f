// Stand-in for the Unity engine's UnityEngine.UI.Text, written from the project's callers.
// The string and the text settings are kept; no glyphs are generated.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        private string m_Text = string.Empty;
        private Font m_Font;
        private int m_FontSize = 14;
        private float m_LineSpacing = 1.0f;
        private TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [System.NonSerialized]
        private TextGenerator m_TextCache;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        public Font font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; }
        }

        public float lineSpacing
        {
            get { return m_LineSpacing; }
            set { m_LineSpacing = value; }
        }

        public TextAnchor alignment
        {
            get { return m_Alignment; }
            set { m_Alignment = value; }
        }

        public TextGenerator cachedTextGenerator
        {
            get
            {
                if (m_TextCache == null)
                {
                    m_TextCache = new TextGenerator();
                }
                return m_TextCache;
            }
        }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            // Fills only extents, font, size, line spacing and anchor, unlike Unity, which also
            // sets color, wrapping, pivot, rich text and scale.
            TextGenerationSettings settings = new TextGenerationSettings();
            settings.generationExtents = extents;
            settings.font = m_Font;
            settings.fontSize = m_FontSize;
            settings.lineSpacing = m_LineSpacing;
            settings.textAnchor = m_Alignment;
            return settings;
        }
    }
}
