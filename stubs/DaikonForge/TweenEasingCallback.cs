// Stand-in for DaikonForge Tween's TweenEasingCallback: maps linear progress (0..1) to eased progress.
namespace DaikonForge.Tween
{
    public delegate float TweenEasingCallback(float time);
}
