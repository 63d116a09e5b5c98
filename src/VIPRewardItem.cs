public class VIPRewardItem : RewardItem
{
}
