/*
 * Stores the last claim time per reward id in ObscuredPrefs and allows one claim per UTC day,
 * provided the overridable condition holds.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Mercury.Util;

/// <summary>
/// Claimable once a day (UTC days); subclasses add a condition.
/// </summary>
public class DailyValidator : IValidator
{
    private const double SECONDS_PER_DAY = 86400;

    public static bool IsToday(double unixTime)
    {
        // Compares whole days since the Unix epoch. Times 86399 and 86400 fall on different days,
        // even though they are one second apart.
        return (long) (unixTime / SECONDS_PER_DAY) == (long) (TimeUtil.CurrentUnix / SECONDS_PER_DAY);
    }

    protected virtual bool IsConditionMet
    {
        get { return true; }
    }

    public RewardValidity CheckValidity(string id)
    {
        if (IsToday(ObscuredPrefs.GetDouble(id + "_last_claim", 0)))
        {
            return RewardValidity.AlreadyClaim;
        }
        // A claim already made today reports AlreadyClaim even when the condition no longer holds.
        return IsConditionMet ? RewardValidity.ValidToClaim : RewardValidity.InvalidToClaim;
    }

    public void SaveClaimedState(string id)
    {
        ObscuredPrefs.SetDouble(id + "_last_claim", TimeUtil.CurrentUnix);
    }
}
