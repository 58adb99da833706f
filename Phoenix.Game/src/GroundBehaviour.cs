/*
 * Exposes a serialized height modifier, 0.1 by default, and answers height queries with zero for
 * any position.
 */
using UnityEngine;

public class GroundBehaviour : MonoBehaviour {

    [SerializeField]
    private float m_heightMod = 0.1f;
    public float HeightMod { get { return m_heightMod; } }

    void InitHeightmap()
    {
    }

    public float GetHeightForPosition(Vector2 position)
    {
        return 0f;
    }
}
