/// <summary>
/// An item of the VIP list. A VIP reward shows its own icon (the VIP badge for a group of
/// rewards) where it has one; RewardItem knows only the gold and money sprites.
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
