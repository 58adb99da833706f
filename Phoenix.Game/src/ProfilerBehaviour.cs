/*
 * Draws an on-screen frame rate readout and a scrolling bar graph from OnGUI. Each call computes
 * frames per second from the unscaled frame time and fills one column of a 128 by 64 texture with
 * a bar whose height equals that rate, coloured by threshold. It then advances a wrapping column
 * offset. The texture is drawn with its horizontal coordinates shifted by that offset, and with
 * repeat wrapping the newest column lands at the right edge.
 */
using UnityEngine;

public class ProfilerBehaviour : MonoBehaviour
{
    private Texture2D m_bgTexture = null;
    private Texture2D m_fpsTexture = null;
    private float m_fps = 0.0f;
    private int m_fpsTextureOffset = 0;

    private void Start()
    {
        Color[] bgColor = new Color[256];
        for (int i = 0; i < 256; i++)
        {
            float r = Random.Range(0.0F, 1.0F);
            float g = Random.Range(r, 1.0F - r);
            float b = Random.Range(r + g, 1.0F - r - g);
            bgColor[i] = new Color(r * r, b * b, g * g, 255.0f);
        }

        m_bgTexture = new Texture2D(256, 1);
        m_bgTexture.SetPixels(bgColor);
        m_bgTexture.Apply();

        // Starts fully transparent; each column later holds one frame's bar.
        m_fpsTexture = new Texture2D(128, 64);
        m_fpsTexture.filterMode = FilterMode.Trilinear;
        m_fpsTexture.wrapMode = TextureWrapMode.Repeat;
        for (int y = 0; y < m_fpsTexture.width; ++y)
        {
            for (int x = 0; x < m_fpsTexture.height; ++x)
            {
                m_fpsTexture.SetPixel(y, x, new Color(0.0f, 0.0f, 0.0f, 0.0f));
            }
        }
        m_fpsTexture.Apply();
    }

    private void OnGUI()
    {
        ShowFPS();
    }

    private void ShowFPS()
    {
        // A zero frame time would divide by zero, so the rate is shown as 0.
        if (Time.unscaledDeltaTime == 0)
        {
            m_fps = 0;
        }
        else
        {
            m_fps = 1.0f / Time.unscaledDeltaTime;
        }

        Color fpsgGreen = new Color(0.0f, 0.0f, 0.0f, 0.0f);
        Color fpsgYellow = new Color(0.0f, 1.0f, 0.0f, 0.5f);
        Color fpsRed = new Color(1.0f, 0.0f, 0.0f, 0.5f);
        Color fpsMid = new Color(1.0f, 0.5f, 0.0f, 0.5f);

        // Each texture row stands for one frame per second. At 45 fps, rows 0 to 45 take the
        // over-20 colour and rows 46 to 63 stay transparent; rates of 64 or more fill the whole
        // column.
        if (m_fps > 20)
        {
            for (int x = 0; x < m_fpsTexture.height; ++x)
            {
                m_fpsTexture.SetPixel(m_fpsTextureOffset, x, (x <= m_fps ? fpsgYellow : fpsgGreen));
            }
        }
        else if (m_fps > 10)
        {
            for (int x = 0; x < m_fpsTexture.height; ++x)
            {
                m_fpsTexture.SetPixel(m_fpsTextureOffset, x, (x <= m_fps ? fpsMid : fpsgGreen));
            }
        }
        else
        {
            for (int x = 0; x < m_fpsTexture.height; ++x)
            {
                m_fpsTexture.SetPixel(m_fpsTextureOffset, x, (x <= m_fps ? fpsRed : fpsgGreen));
            }
        }

        for (int x = 0; x < m_fpsTexture.width; ++x)
        {
            // Row 30 is redrawn on every call as a yellow reference line at 30 fps.
            m_fpsTexture.SetPixel(x, 30, Color.yellow);
        }

        m_fpsTexture.Apply();
        m_fpsTextureOffset = ++m_fpsTextureOffset % m_fpsTexture.width;
        GUI.Label(new Rect(100, 0, 100, 20), "Fps: " + m_fps.ToString("0.00"));
        GUI.DrawTextureWithTexCoords(new Rect(170, 0, 128, 32), m_fpsTexture, new Rect(m_fpsTextureOffset / (float)m_fpsTexture.width, 0, 1, 1));
    }

    private long TicksToMicro(long ticks)
    {
        return ticks / 10;
    }

    private float GetUV(int hierarchyLevel, int id)
    {
        return ((hierarchyLevel + id) % 257) / 256f;
    }
}
