using System;

public static class ES2
{
    public static bool Exists(string identifier) { throw new NotImplementedException(); }
    public static T Load<T>(string identifier) { throw new NotImplementedException(); }
    public static void Save<T>(T data, string identifier) { throw new NotImplementedException(); }
}
