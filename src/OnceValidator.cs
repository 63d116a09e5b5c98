/*
 * Reports a reward id as already claimed once its claimed flag is stored in ObscuredPrefs.
 * Otherwise the id is valid only while IsConditionMet holds. SaveClaimedState stores that flag.
 */
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Claimable once only, ever; subclasses add the condition.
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
