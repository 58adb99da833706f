// Stand-in for the Unity engine's AndroidJNI, written from the project's callers. There is no Java VM: attaching
// and detaching a thread do nothing and report success (0).
namespace UnityEngine
{
    public class AndroidJNI
    {
        public static int AttachCurrentThread()
        {
            return 0;
        }

        public static int DetachCurrentThread()
        {
            return 0;
        }
    }
}
