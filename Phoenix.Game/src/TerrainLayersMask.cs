/*
 * Stores a serialized width-by-height pixel array plus the offset and scale that TerrainBehaviour
 * applies to its alpha to get height. The Width and Height setters go through SetSize, and
 * OnEnable calls it so that a loaded asset whose array length doesn't match its dimensions gets a
 * fresh one.
 */
using UnityEngine;

using Debug = UnityEngine.Debug;

[System.Serializable]
public class TerrainLayersMask : ScriptableObject
{
    [SerializeField]
    private Color[] m_data;

    [SerializeField]
    private int m_width = 32;
    
    [SerializeField]
    private int m_height = 32;
    
    [SerializeField]
    private float m_hightMapMin;
    
    [SerializeField]
    private float m_hightMapScale = 1.0f; 
   

    public int Width
    {
        get
        {
            return m_width;
        }
        set
        {
            SetSize(value, m_height);
        }
    }

    public int Height
    {
        get
        {
            return m_height;
        }
        set
        {
            SetSize(m_width,value);
        }
    }

    public float HightMapMin
    {
        get
        {
            return m_hightMapMin;
        }
        set
        {
            m_hightMapMin = value;
        }
    }

    public float HightMapScale
    {
        get { return m_hightMapScale; }
        set { m_hightMapScale = value; }
    }

    /// <summary>
    /// Returns the stored array itself; TerrainBehaviour copies it into its texture with SetPixels,
    /// which needs exactly Width * Height entries.
    /// </summary>
    public Color[] Data
    {
        get
        {
            return m_data;
        }
    }

    private void OnEnable()
    {
        SetSize(m_width, m_height);
    }
    
    /// <summary>
    /// Any size change discards all pixel data, and the new array starts all zero. Equal sizes keep
    /// the data when it already has width * height entries.
    /// </summary>
    private void SetSize(int width, int height)
    {
        if (m_width == width && m_height == height && m_data != null && m_data.Length == width * height)
            return;
        
        m_width = width;
        m_height = height;
        
        m_data = new Color[width * height];
    }
}
