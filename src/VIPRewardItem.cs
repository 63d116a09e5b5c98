/// <summary>
/// A VIP reward shows its own icon where it has one.
/// </summary>
public class VIPRewardItem : RewardItem
{
    protected override void SetButtons(IReward reward)
    {
        base.SetButtons(reward);
        if (reward.Icon != null)
        {
            RewardSprite.sprite = reward.Icon;
        }
    }
}
