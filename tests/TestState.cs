using System.IO;
using UnityEngine;

/// <summary>
/// A fresh persistentDataPath for one test, with the save, the language and the catalogues read again
/// from it.
/// </summary>
internal static class TestState
{
    public static string Fresh()
    {
        PlayerLoop.Reset();
        var folder = Path.Combine(Path.GetTempPath(), "jfc-tests", Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        Application.persistentDataPath = folder;

        SaveGame.autoSave = true;
        SaveGame.Load();
        Localization.Init("en");
        World.Init();
        Stage.Init();
        SpecialStage.Init();
        return folder;
    }
}
