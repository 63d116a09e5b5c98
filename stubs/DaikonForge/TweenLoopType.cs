// Stand-in for DaikonForge Tween's TweenLoopType: play once, start over, or go back and forth.
namespace DaikonForge.Tween
{
    public enum TweenLoopType
    {
        None,
        Loop,
        Pingpong,
    }
}
