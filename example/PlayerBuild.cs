using UnityEngine.SceneManagement;

/// <summary>
/// What the Unity player's build holds: the scenes in build order, each built by its builder when
/// it loads, and the prefabs that the game loads by name.
/// </summary>
public static class PlayerBuild
{
    public static readonly string[] Scenes = { SceneConstName.Gameplay };

    public static void Register()
    {
        Prefabs.Register();
        SceneManager.Register(Scenes, BuildScene);
    }

    private static void BuildScene(string sceneName)
    {
        switch (sceneName)
        {
            case SceneConstName.Gameplay:
                WorldMapScene.Build();
                break;
        }
    }
}
