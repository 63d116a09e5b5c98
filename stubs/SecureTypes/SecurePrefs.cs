using System;

public static class SecurePrefs
{
    public static string GetString(string key) { throw new NotImplementedException(); }
    public static void SetString(string key, string value) { throw new NotImplementedException(); }
}
