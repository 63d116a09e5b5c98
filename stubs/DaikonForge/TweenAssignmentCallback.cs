// Stand-in for DaikonForge Tween's TweenAssignmentCallback: receives the current value each frame.
namespace DaikonForge.Tween
{
    public delegate void TweenAssignmentCallback<T>(T currentValue);
}
