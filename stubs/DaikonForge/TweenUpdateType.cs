namespace DaikonForge.Tween
{
    public enum TweenUpdateType
    {
        TimeScaleIndependent,
    }
}
