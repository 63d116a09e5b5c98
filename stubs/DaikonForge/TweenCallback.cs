// Stand-in for DaikonForge Tween's TweenCallback: raised when a tween or group starts or completes.
namespace DaikonForge.Tween
{
    public delegate void TweenCallback(TweenBase sender);
}
