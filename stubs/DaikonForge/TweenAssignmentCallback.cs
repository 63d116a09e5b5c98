namespace DaikonForge.Tween
{
    public delegate void TweenAssignmentCallback<T>(T currentValue);
}
