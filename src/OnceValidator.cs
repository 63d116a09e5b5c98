using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// A reward that can be claimed once only, ever. Subclasses add the condition that makes it
/// claimable; the claimed flag is kept in ObscuredPrefs under "&lt;reward id&gt;_claimed".
/// </summary>
public class OnceValidator : IValidator
{
    protected virtual bool IsConditionMet
    {
        get { return true; }
    }

    public RewardValidity CheckValidity(string id)
    {
        if (ObscuredPrefs.GetBool(id + "_claimed", false))
        {
            return RewardValidity.AlreadyClaim;
        }
        return IsConditionMet ? RewardValidity.ValidToClaim : RewardValidity.InvalidToClaim;
    }

    public void SaveClaimedState(string id)
    {
        ObscuredPrefs.SetBool(id + "_claimed", true);
    }
}
