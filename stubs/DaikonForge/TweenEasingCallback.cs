namespace DaikonForge.Tween
{
    public delegate float TweenEasingCallback(float time);
}
