namespace DaikonForge.Tween
{
    public enum TweenLoopType
    {
        Loop,
        Pingpong,
    }
}
