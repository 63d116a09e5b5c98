/*
 * Registers the prefabs, then every scene name with BuildScene as the builder for each one. The
 * gameplay scene comes first, followed by the sample scenes.
 */
using UnityEngine.SceneManagement;

public static class PlayerBuild
{
    public static readonly string[] GameScenes = { SceneConstName.Gameplay };

    public static void Register()
    {
        Prefabs.Register();
        // Holds 1 + 2 = 3 names with the current arrays: Gameplay at index 0, then the two sample
        // names.
        string[] scenes = new string[GameScenes.Length + SampleScenes.sceneNames.Length];
        GameScenes.CopyTo(scenes, 0);
        SampleScenes.sceneNames.CopyTo(scenes, GameScenes.Length);
        SceneManager.Register(scenes, BuildScene);
    }

    /// <summary>
    /// Any name other than Gameplay goes to SampleScenes.Build.
    /// </summary>
    private static void BuildScene(string sceneName)
    {
        if (sceneName == SceneConstName.Gameplay)
        {
            WorldMapScene.Build();
        }
        else
        {
            SampleScenes.Build(sceneName);
        }
    }
}
