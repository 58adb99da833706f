// Stand-in for the Unity engine's textures (Texture, Texture2D, RenderTexture and their enums), written from
// the project's callers. A Texture2D keeps a pixel buffer behind Get/SetPixel(s); nothing is uploaded.
namespace UnityEngine
{
    public enum TextureFormat
    {
        ARGB32 = 5,
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1,
    }

    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2,
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
    }

    public class Texture : Object
    {
        private int m_Width;
        private int m_Height;

        public virtual int width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public virtual int height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        public TextureWrapMode wrapMode { get; set; }

        public FilterMode filterMode { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        private Color[] m_Pixels;

        public Texture2D(int width, int height)
            : this(width, height, TextureFormat.ARGB32, true)
        {
        }

        /// <summary>
        /// The format and mipmap arguments are ignored here, while Unity uses them for the
        /// texture's storage.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
            m_Pixels = new Color[width * height];
            filterMode = FilterMode.Bilinear;
        }

        public void Apply()
        {
        }

        public void SetPixel(int x, int y, Color color)
        {
            // Writes outside the texture are dropped here, unlike Unity, which clamps or repeats
            // the coordinates by wrapMode as GetPixel below does.
            if (x < 0 || y < 0 || x >= width || y >= height)
            {
                return;
            }
            m_Pixels[y * width + x] = color;
        }

        public Color GetPixel(int x, int y)
        {
            if (m_Pixels.Length == 0)
            {
                return new Color(0.0f, 0.0f, 0.0f, 0.0f);
            }
            return m_Pixels[Wrap(y, height) * width + Wrap(x, width)];
        }

        public Color GetPixelBilinear(float u, float v)
        {
            float x = u * width - 0.5f;
            float y = v * height - 0.5f;
            int x0 = (int)System.Math.Floor(x);
            int y0 = (int)System.Math.Floor(y);
            float fx = x - x0;
            float fy = y - y0;
            Color bottom = Mix(GetPixel(x0, y0), GetPixel(x0 + 1, y0), fx);
            Color top = Mix(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), fx);
            return Mix(bottom, top, fy);
        }

        public void SetPixels(Color[] colors)
        {
            for (int i = 0; i < m_Pixels.Length && i < colors.Length; i++)
            {
                m_Pixels[i] = colors[i];
            }
        }

        public Color[] GetPixels()
        {
            return (Color[])m_Pixels.Clone();
        }

        public void SetPixels32(Color32[] colors)
        {
            for (int i = 0; i < m_Pixels.Length && i < colors.Length; i++)
            {
                Color32 c = colors[i];
                m_Pixels[i] = new Color(c.r / 255.0f, c.g / 255.0f, c.b / 255.0f, c.a / 255.0f);
            }
        }

        public Color32[] GetPixels32()
        {
            Color32[] result = new Color32[m_Pixels.Length];
            for (int i = 0; i < m_Pixels.Length; i++)
            {
                result[i] = m_Pixels[i];
            }
            return result;
        }

        private int Wrap(int coordinate, int size)
        {
            if (wrapMode == TextureWrapMode.Repeat)
            {
                int wrapped = coordinate % size;
                return wrapped < 0 ? wrapped + size : wrapped;
            }
            return coordinate < 0 ? 0 : (coordinate >= size ? size - 1 : coordinate);
        }

        private static Color Mix(Color a, Color b, float t)
        {
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// Depth and format are ignored, and DiscardContents and Release below do nothing, unlike
        /// Unity, where Release frees the texture's GPU memory.
        /// </summary>
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
        }

        public override int width
        {
            get { return base.width; }
            set { base.width = value; }
        }

        public override int height
        {
            get { return base.height; }
            set { base.height = value; }
        }

        public bool useMipMap { get; set; }

        public bool generateMips { get; set; }

        public void DiscardContents()
        {
        }

        public void Release()
        {
        }
    }
}
