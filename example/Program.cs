using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Optional arguments: the phone's data folder, then the scene to open first.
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
