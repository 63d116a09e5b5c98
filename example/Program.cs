using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the Unity player's part (see README). An optional argument names the folder
/// that stands for the phone's data folder; a second names the scene to open first (a sample's).
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length > 0)
        {
            Application.persistentDataPath = args[0];
        }
        PlayerBuild.Register();
        SceneManager.LoadScene(args.Length > 1 ? args[1] : PlayerBuild.GameScenes[0]);
        PlayerLoop.RunCommands(Console.In, Console.Out);
        return 0;
    }
}
