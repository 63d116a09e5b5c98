/*
 * Adds the world map top UI and a TopBar child under the given canvas.
 */
using UnityEngine;

public static class WorldMapScreens
{
    public static void Build(Transform ui)
    {
        WorldMapTopUI top = UIBuilder.Object<WorldMapTopUI>("WorldMapTop", ui);
        UIBuilder.Object("TopBar", top.transform, false);
    }
}
