// Stand-in for the Unity engine's UnityEngine.EventSystems.RaycastResult, written from the project's callers.
namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public BaseRaycaster module;
        public float distance;
        public float index;
        public int depth;
        public int sortingLayer;
        public int sortingOrder;

        public GameObject gameObject { get; set; }
    }
}
