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
        UIBuilder.Prefab("NormalGameMode").AddComponent<NormalGameMode>();
        UIBuilder.Prefab("PerfectGameMode").AddComponent<PerfectGameMode>();
    }
}
