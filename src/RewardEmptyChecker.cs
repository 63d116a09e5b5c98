/// <summary>
/// Condition holds once the available reward count is zero or less.
/// </summary>
public class RewardEmptyChecker : IConditionChecker
{
	public RewardEmptyChecker() {}

	public bool CheckCondition(If ifTutorial)
	{
		return NotificationCenter.IsRewardAvailable() <= 0;
	}
}
