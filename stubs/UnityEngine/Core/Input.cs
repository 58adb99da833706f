// Stand-in for the Unity engine: Input with no input device (no touches, zero positions); a key reads as pressed down
// during the frame after the host's PressKey (the start program's "key" line), as a device's key would.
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
        private static KeyCode s_KeyDown;
        private static int s_KeyDownFrame = -1;

        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static int touchCount { get { return 0; } }
        public static bool anyKeyDown { get { return s_KeyDownFrame == Time.s_FrameCount; } }

        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKeyDown(KeyCode key) { return anyKeyDown && s_KeyDown == key; }

        // Not a Unity API: the key goes down in the next frame.
        public static void PressKey(KeyCode key)
        {
            s_KeyDown = key;
            s_KeyDownFrame = Time.s_FrameCount + 1;
        }

        public static float GetAxis(string axisName) { return 0f; }
    }
}
