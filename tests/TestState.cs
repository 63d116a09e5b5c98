using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Mercury.Event;
using UnityEngine;
using UnityEngine.SceneManagement;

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

/// <summary>
/// The scene the start builds, booted for a new player and driven by typed commands.
/// </summary>
internal static class TestScene
{
    /// <summary>
    /// With onMap, the player has cleared stage_0 and enters the world map; before runs ahead of the boot.
    /// </summary>
    public static void Boot(bool onMap = false, Action before = null)
    {
        TestState.Fresh();
        Application.systemLanguage = SystemLanguage.English;
        // A game mode left waiting for the loading to end would start in the next scene.
        foreach (Type type in new Type[] { typeof(UIEvent), typeof(LoadingUI) })
        {
            foreach (FieldInfo uiEvent in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            {
                uiEvent.SetValue(null, null);
            }
        }
        typeof(MainMenuUI).GetField("isShown", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        typeof(AnnouncementBroker).GetField("s_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        if (onMap)
        {
            SaveGame.SetStageScore("stage_0", 100);
        }
        if (before != null)
        {
            before();
        }
        PlayerBuild.Register();
        SceneManager.LoadScene(0);
        PlayerLoop.Step();
        PlayerLoop.Step();
        if (onMap)
        {
            Play("tap Enter", "wait 1");
        }
    }

    public static string Play(params string[] commands)
    {
        return Log(delegate
        {
            foreach (string command in commands)
            {
                PlayerLoop.RunCommand(command, Console.Out);
            }
        });
    }

    public static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    public static List<T> Listen<T>() where T : BaseMessage
    {
        List<T> received = new List<T>();
        Messenger.Instance.Subscribe<T>(delegate(BaseMessage message) { received.Add((T)message); return false; });
        return received;
    }
}
