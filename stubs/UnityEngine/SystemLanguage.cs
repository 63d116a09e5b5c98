// Stand-in for the Unity engine's SystemLanguage: the languages the game tells apart.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        English = 10,
        Indonesian = 20,
        Japanese = 22,
        Unknown = 42,
    }
}
