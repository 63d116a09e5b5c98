using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Unity project's sample screens, each a scene of its own beside the game's: the secure-types
/// asset's demo (Test) and the package check (test). The start lists them after the game's scenes.
/// </summary>
public static class SampleScenes
{
    public static readonly string[] sceneNames = { "SecureTypesTest", "PackageCheckTest" };

    /// <summary>
    /// Builds the named sample scene; false when the name is not a sample's.
    /// </summary>
    public static bool Build(string sceneName)
    {
        switch (sceneName)
        {
            case "SecureTypesTest":
                new GameObject("Test").AddComponent<Test>();
                return true;
            case "PackageCheckTest":
                GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
                Text displayText = new GameObject("DisplayText").AddComponent<Text>();
                displayText.transform.SetParent(canvas.transform, false);
                new GameObject("test").AddComponent<test>().DisplayText = displayText;
                return true;
        }
        return false;
    }
}
