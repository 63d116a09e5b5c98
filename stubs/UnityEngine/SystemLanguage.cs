namespace UnityEngine
{
    public enum SystemLanguage
    {
        Indonesian,
        Japanese,
    }
}
