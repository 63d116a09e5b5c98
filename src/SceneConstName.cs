/// <summary>
/// Names of the scenes in the build. The stages play in the world map's scene: the map is the
/// screen over the restaurant, and returning to it after a game loads that scene again.
/// </summary>
public static class SceneConstName
{
    public const string Gameplay = "WorldMap";
}
