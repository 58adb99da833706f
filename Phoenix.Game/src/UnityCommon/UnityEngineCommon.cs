/*
 * Names the project's Unity layer indices and pairs each with a one-bit mask, so several layers
 * can be joined with bitwise OR.
 */
namespace UnityCommon
{
    using Object = UnityEngine.Object;

    public enum Layer
    {
        Default,
        TransparentFX,
        IgnoreRaycast,

        /// <summary>
        /// Indices 3, 6, 7 and 15 to 28 are left unnamed; explicit values resume numbering here.
        /// </summary>
        Water = 4,
        UI = 5,
        GroundDecal = 8,
        UI3D = 9,
        InSceneUI = 10,
        UIPost3D = 11,
        TutorialFocus = 12,
        Blackout = 13,
        ShopObject = 14,       //for world so things appear in front of shop walls

        TerrainDecals = 29,
        TerrainObjects = 30,
        Terrain = 31,
    }

    [System.Flags]
    public enum LayerMask
    {
        /// <summary>
        /// Each mask is 1 shifted left by its layer index; Layer.UI3D, which is 9, gives 512.
        /// </summary>
        Default = (1 << (int)Layer.Default),
        TransparentFX = (1 << (int)Layer.TransparentFX),
        IgnoreRaycast = (1 << (int)Layer.IgnoreRaycast),

        Water = (1 << (int)Layer.Water),
        UI = (1 << (int)Layer.UI),
        GroundDecal = (1 << (int)Layer.GroundDecal),
        UI3D = (1 << (int)Layer.UI3D),
        InSceneUI = (1 << (int)Layer.InSceneUI),
        UIPost3D = (1 << (int)Layer.UIPost3D),
        TutorialFocus = (1 << (int)Layer.TutorialFocus),
        Blackout = (1 << (int)Layer.Blackout),
        ShopObject = (1 << (int)Layer.ShopObject),

        TerrainDecals = (1 << (int)Layer.TerrainDecals),
        TerrainObjects = (1 << (int)Layer.TerrainObjects),
        /// <summary>
        /// With index 31 the shift reaches the sign bit, so Terrain is negative as an int.
        /// </summary>
        Terrain = (1 << (int)Layer.Terrain),
    }
}
