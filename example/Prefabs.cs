using UnityEngine;

/// <summary>
/// The prefabs under Resources that the game loads by the names its data files give.
/// </summary>
public static class Prefabs
{
    public static void Register()
    {
        RegisterGameModes();
        GameScene.RegisterPrefabs();
    }

    /// <summary>
    /// A stage's "mode" names its game mode prefab.
    /// </summary>
    private static void RegisterGameModes()
    {
        GameObject normal = new GameObject("NormalGameMode");
        Resources.Register("NormalGameMode", normal);
        normal.AddComponent<NormalGameMode>();

        GameObject perfect = new GameObject("PerfectGameMode");
        Resources.Register("PerfectGameMode", perfect);
        perfect.AddComponent<PerfectGameMode>();
    }
}
