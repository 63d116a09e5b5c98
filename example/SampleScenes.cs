/*
 * Builds one of the two sample scenes by name. SecureTypesTest is a single object. Every other
 * name gets a root canvas and a PackageCheckTest whose DisplayText is an empty text on that
 * canvas.
 */
using UnityEngine;

public static class SampleScenes
{
    public static readonly string[] sceneNames = { "SecureTypesTest", "PackageCheckTest" };

    public static void Build(string sceneName)
    {
        if (sceneName == "SecureTypesTest")
        {
            new GameObject("SecureTypesTest").AddComponent<SecureTypesTest>();
        }
        else
        {
            // A null parent leaves the canvas at the scene root.
            Transform canvas = UIBuilder.Object<Canvas>("Canvas", null).transform;
            new GameObject("PackageCheckTest").AddComponent<PackageCheckTest>().DisplayText = UIBuilder.Text("DisplayText", canvas, "");
        }
    }
}
