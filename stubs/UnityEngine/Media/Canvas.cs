// Stand-in for the Unity engine's Canvas, RenderMode, ICanvasRaycastFilter and RectTransformUtility, written from
// the project's callers. Canvas settings are kept; nothing is drawn and no screen point is ever
// inside or projected onto a rectangle (there is no screen).
namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        ScreenSpaceCamera = 1,
        WorldSpace = 2,
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }

        public RenderMode renderMode { get; set; }

        public int sortingLayerID { get; set; }

        public int sortingOrder { get; set; }
    }

    public class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            return false;
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(0.0f, 0.0f, 0.0f);
            return false;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = new Vector2(0.0f, 0.0f);
            return false;
        }
    }
}
