// Stand-in for DaikonForge Tween's TweenGroupMode: one after another, or all at once.
namespace DaikonForge.Tween
{
    public enum TweenGroupMode
    {
        Sequential,
        Concurrent,
    }
}
