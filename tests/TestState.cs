using System.IO;
using System.Reflection;
using Mercury.Event;
using UnityEngine;

internal static class TestState
{
    public static string Fresh()
    {
        ClearMessenger();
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

    /// <summary>
    /// Resets the loop and drops every subscription: a game mode an earlier test left running stays
    /// subscribed to the shared Messenger after its object is gone.
    /// </summary>
    public static void ClearMessenger()
    {
        PlayerLoop.Reset();
        typeof(Messenger).GetField("s_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }
}
