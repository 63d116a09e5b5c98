namespace DaikonForge.Tween
{
    public enum TweenGroupMode
    {
        Concurrent,
    }
}
