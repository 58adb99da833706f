// Stand-in for the Unity engine: Screen and Resolution (no display; size settable by SetResolution).
namespace UnityEngine
{
    public struct Resolution
    {
        private int m_Width;
        private int m_Height;
        private int m_RefreshRate;

        public int width { get { return m_Width; } set { m_Width = value; } }
        public int height { get { return m_Height; } set { m_Height = value; } }
        public int refreshRate { get { return m_RefreshRate; } set { m_RefreshRate = value; } }

        public override string ToString() { return m_Width + " x " + m_Height + " @ " + m_RefreshRate + "Hz"; }
    }

    public static class Screen
    {
        private static int s_Width = 1280;
        private static int s_Height = 720;
        private static int s_RefreshRate = 60;
        private static bool s_FullScreen;

        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }

        public static bool fullScreen
        {
            get { return s_FullScreen; }
            set { s_FullScreen = value; }
        }

        public static Resolution currentResolution
        {
            get
            {
                Resolution r = new Resolution();
                r.width = s_Width;
                r.height = s_Height;
                r.refreshRate = s_RefreshRate;
                return r;
            }
        }

        public static Resolution[] resolutions
        {
            get
            {
                // A fixed list of three sizes, each at 60 Hz, unlike Unity, which reports the
                // modes the display supports.
                int[,] sizes = { { 1024, 768 }, { 1280, 720 }, { 1920, 1080 } };
                Resolution[] list = new Resolution[sizes.GetLength(0)];
                for (int i = 0; i < list.Length; i++)
                {
                    list[i].width = sizes[i, 0];
                    list[i].height = sizes[i, 1];
                    list[i].refreshRate = 60;
                }
                return list;
            }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            SetResolution(width, height, fullscreen, 0);
        }

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            // The new size applies at once here, while Unity switches resolution only after the
            // current frame ends.
            if (width > 0) s_Width = width;
            if (height > 0) s_Height = height;
            if (preferredRefreshRate > 0) s_RefreshRate = preferredRefreshRate;
            s_FullScreen = fullscreen;
        }
    }
}
