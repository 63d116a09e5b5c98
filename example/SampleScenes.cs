using UnityEngine;

public static class SampleScenes
{
    public static readonly string[] sceneNames = { "SecureTypesTest", "PackageCheckTest" };

    public static void Build(string sceneName)
    {
        if (sceneName == "SecureTypesTest")
        {
            new GameObject("Test").AddComponent<Test>();
        }
        else
        {
            Transform canvas = UIBuilder.Object<Canvas>("Canvas", null).transform;
            new GameObject("test").AddComponent<test>().DisplayText = UIBuilder.Text("DisplayText", canvas, "");
        }
    }
}
