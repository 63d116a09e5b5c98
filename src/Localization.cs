using System;

public class Localization
{
    public string id;
    public static event Action<Localization> onChangeLanguage;
    public static string Get(string key) { throw new NotImplementedException(); }
    public static void Init(string language) { throw new NotImplementedException(); }
    public static void SetLanguage(string language) { throw new NotImplementedException(); }
}
