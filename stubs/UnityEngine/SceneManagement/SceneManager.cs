// Stand-in for the Unity engine's SceneManager: scenes are not written; the start registers their names in build order and builds the one that loads.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static string[] s_sceneNames = new string[0];
        private static Action<string> s_buildScene;
        private static int s_activeScene = -1;

        /// <summary>
        /// Stand-in extra: the scene names in build order and the start's scene builder.
        /// </summary>
        public static void Register(string[] sceneNamesInBuildOrder, Action<string> buildScene)
        {
            s_sceneNames = sceneNamesInBuildOrder;
            s_buildScene = buildScene;
        }

        /// <summary>
        /// At the end of the frame: every root not kept by DontDestroyOnLoad is destroyed, the scene
        /// is built, and OnLevelWasLoaded(buildIndex) goes to every live object.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            int buildIndex = Array.IndexOf(s_sceneNames, sceneName);
            if (buildIndex < 0)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            LoadScene(buildIndex);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= s_sceneNames.Length)
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            PlayerLoop.RequestScene(sceneBuildIndex);
        }

        public static Scene GetActiveScene()
        {
            return new Scene(s_activeScene >= 0 ? s_sceneNames[s_activeScene] : "", s_activeScene);
        }

        internal static void SetActiveScene(int buildIndex)
        {
            s_activeScene = buildIndex;
        }

        internal static void BuildScene(int buildIndex)
        {
            if (s_buildScene != null)
            {
                s_buildScene(s_sceneNames[buildIndex]);
            }
        }

        internal static void Reset()
        {
            s_sceneNames = new string[0];
            s_buildScene = null;
            s_activeScene = -1;
        }
    }
}
