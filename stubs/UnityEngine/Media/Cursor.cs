// Stand-in for the Unity engine's Cursor and CursorLockMode, written from the project's callers. The lock state is kept.
namespace UnityEngine
{
    public enum CursorLockMode
    {
        None = 0,
        Locked = 1,
        Confined = 2,
    }

    public class Cursor
    {
        public static CursorLockMode lockState { get; set; }
    }
}
