// Stand-in for the Unity engine: SceneManager. There are no scene files: LoadScene, at the start of the next frame,
// destroys every root object not marked DontDestroyOnLoad and then calls sceneBuilder (set by the start program)
// to create the new scene's objects.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Not Unity API: creates the objects of the scene with the given build index.
        public static Action<int> sceneBuilder;

        private static int s_ActiveSceneIndex = -1;

        // Not Unity API: build index of the scene loaded last (-1 before the first load).
        public static int activeSceneIndex { get { return s_ActiveSceneIndex; } }

        public static void LoadScene(int sceneBuildIndex)
        {
            EngineLoop.PostAtFrameStart(() => LoadNow(sceneBuildIndex));
        }

        // Not Unity API: loads at once (for the start program before its first frame, and tests).
        public static void LoadNow(int sceneBuildIndex)
        {
            foreach (GameObject root in EngineLoop.RootObjects())
            {
                if (!root.m_DontDestroyOnLoad) EngineLoop.DestroyNow(root);
            }
            s_ActiveSceneIndex = sceneBuildIndex;
            Action<int> builder = sceneBuilder;
            if (builder != null) builder(sceneBuildIndex);
        }
    }
}
