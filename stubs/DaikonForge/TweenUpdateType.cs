// Stand-in for DaikonForge Tween's TweenUpdateType: on scaled game time, or on real time whatever the time scale.
namespace DaikonForge.Tween
{
    public enum TweenUpdateType
    {
        Update,
        TimeScaleIndependent,
    }
}
