namespace UnityEngine
{
    public enum ScreenOrientation
    {
        Portrait,
    }
}
