// Stand-in for the Unity engine's Sprite and UnityEngine.Sprites.DataUtility, written from the project's callers.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
    }
}

namespace UnityEngine.Sprites
{
    public class DataUtility
    {
        // A sprite stand-in always covers its whole texture.
        public static Vector4 GetOuterUV(Sprite sprite)
        {
            return new Vector4(0.0f, 0.0f, 1.0f, 1.0f);
        }
    }
}
