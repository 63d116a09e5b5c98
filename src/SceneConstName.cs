/// <summary>
/// The stages play in the world map's scene.
/// </summary>
public static class SceneConstName
{
    public const string Gameplay = "WorldMap";
}
