// Stand-in for Easy Save 2: each value is kept in its own file, named by its identifier, in Application.persistentDataPath.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class ES2
{
    public static bool Exists(string identifier)
    {
        return File.Exists(PathOf(identifier));
    }

    public static T Load<T>(string identifier)
    {
        string text = File.ReadAllText(PathOf(identifier));
        return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
    }

    public static void Save<T>(T data, string identifier)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(PathOf(identifier), Convert.ToString(data, CultureInfo.InvariantCulture));
    }

    private static string PathOf(string identifier)
    {
        return Path.Combine(Application.persistentDataPath, identifier);
    }
}
