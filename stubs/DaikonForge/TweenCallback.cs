namespace DaikonForge.Tween
{
    public delegate void TweenCallback(TweenBase sender);
}
