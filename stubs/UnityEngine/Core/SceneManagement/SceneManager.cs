// Stand-in for the Unity engine: SceneManager. There are no scene files: LoadScene, at the start of the next frame,
// destroys every root object not marked DontDestroyOnLoad and then calls sceneBuilder (set by the start program)
// to create the new scene's objects, then raises sceneLoaded (after the new objects' Awake/OnEnable, before their Start).
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        internal int m_BuildIndex;

        public int buildIndex { get { return m_BuildIndex; } }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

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
            UnityAction<Scene, LoadSceneMode> loaded = sceneLoaded;
            if (loaded != null) loaded(new Scene { m_BuildIndex = sceneBuildIndex }, LoadSceneMode.Single);
        }
    }
}
