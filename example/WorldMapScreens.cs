using UnityEngine;

/// <summary>
/// The screens over the world map, hidden while the main menu shows: the top bar
/// (WorldMapTopUI, which takes the back key on the map).
/// </summary>
public static class WorldMapScreens
{
    public static void Build(Transform ui)
    {
        WorldMapTopUI top = UIBuilder.Object<WorldMapTopUI>("WorldMapTop", ui);
        UIBuilder.Object("TopBar", top.transform, false);
    }
}
