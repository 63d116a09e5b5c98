public static class SceneConstName
{
    public const string Gameplay = default;  // TODO
}
