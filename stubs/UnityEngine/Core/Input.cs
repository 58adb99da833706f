// Stand-in for the Unity engine: Input with no input device (nothing pressed, no touches, zero positions).
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
        Alpha1 = 49
    }

    public struct Touch
    {
        private Vector2 m_Position;
        private Vector2 m_DeltaPosition;

        public Vector2 position { get { return m_Position; } set { m_Position = value; } }
        public Vector2 deltaPosition { get { return m_DeltaPosition; } set { m_DeltaPosition = value; } }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static int touchCount { get { return 0; } }
        public static bool anyKeyDown { get { return false; } }

        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
    }
}
