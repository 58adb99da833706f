/*
 * Holds SIZE terrain layer textures, bound by TerrainBehaviour as _TerrainLayer0 onward, plus a
 * grass texture.
 */
using UnityEngine;

using Debug = UnityEngine.Debug;

[System.Serializable]
public class TerrainTextureSet : ScriptableObject
{
    public const int SIZE = 3;

    [SerializeField]
    public Texture2D[] m_textures;

    [SerializeField]
    public Texture2D m_grassTexture;

    public TerrainTextureSet()
    {
        m_textures = new Texture2D[SIZE];
    }
}
