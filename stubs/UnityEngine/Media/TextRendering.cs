// Stand-in for the Unity engine's text rendering types (Font, TextAnchor, TextGenerator, TextGenerationSettings,
// TextMesh, UIVertex), written from the project's callers. No glyphs are generated: a populated
// TextGenerator counts the lines the string breaks into at line feeds.
namespace UnityEngine
{
    public sealed class Font : Object
    {
    }

    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8,
    }

    public struct TextGenerationSettings
    {
        public Font font;
        public int fontSize;
        public float lineSpacing;
        public TextAnchor textAnchor;
        public Vector2 generationExtents;
    }

    public sealed class TextGenerator
    {
        private int m_LineCount;

        public int lineCount
        {
            get { return m_LineCount; }
        }

        public bool Populate(string str, TextGenerationSettings settings)
        {
            m_LineCount = string.IsNullOrEmpty(str) ? 0 : str.Split('\n').Length;
            return true;
        }
    }

    public sealed class TextMesh : Component
    {
        public Color color { get; set; }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
        public Vector2 uv1;

        public static UIVertex simpleVert = new UIVertex
        {
            position = new Vector3(0.0f, 0.0f, 0.0f),
            color = new Color32(255, 255, 255, 255),
            uv0 = new Vector2(0.0f, 0.0f),
            uv1 = new Vector2(0.0f, 0.0f),
        };
    }
}
