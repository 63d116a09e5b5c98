using UnityEngine.SceneManagement;

/// <summary>
/// What the Unity player's build holds: the scenes in build order (the game's, then the samples),
/// each built by its builder when it loads, and the prefabs that the game loads by name.
/// </summary>
public static class PlayerBuild
{
    public static readonly string[] GameScenes = { SceneConstName.Gameplay };

    public static void Register()
    {
        Prefabs.Register();
        string[] scenes = new string[GameScenes.Length + SampleScenes.sceneNames.Length];
        GameScenes.CopyTo(scenes, 0);
        SampleScenes.sceneNames.CopyTo(scenes, GameScenes.Length);
        SceneManager.Register(scenes, BuildScene);
    }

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
