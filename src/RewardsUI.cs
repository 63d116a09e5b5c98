/*
 * Builds a rewards dialog with three panels: daily login rewards with a lucky draw, VIP rewards
 * and cross-promotion rewards. Start fills each content holder once, instantiating one prefab per
 * shown reward, then selects the daily tab. Opening through the vault dialog event also returns to
 * the daily tab. The Open methods switch panels by toggling the three window objects, and each
 * leaves at most one visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardsUI : UIDialogWindow
{
    public GameObject DailyRewardWindow, VIPWindow, MoreGamesWindow;
    public GameObject DailyRewardContentHolder, VIPRewardContentHolder, MoreGamesContentHolder;
    public GameObject RewardItemPrefab, LuckyDrawPrefab, VIPItemPrefab, MoreGamesRewardItemPrefab;
    public Toggle DailyButton, VIPButton, MoreGamesButton;

    private void OnEnable()
    {
        UIEvent.OpenVaultDialogE += OnMessageReceived;
    }

    private void OnDisable()
    {
        UIEvent.OpenVaultDialogE -= OnMessageReceived;
    }

    private void Start()
    {
        OnStart();

        InitDailyReward();
        InitVIPReward();
        InitMoreGamesReward();
        InitWindows();
    }

    protected override void OnMessageReceived()
    {
        base.OnMessageReceived();
        // When the toggle is already on, setting isOn wouldn't raise its change event, so the
        // daily panel is opened directly.
        if (DailyButton.isOn)
        {
            OpenDailyReward();
        }
        else
        {
            // Turning the toggle on raises its value-changed event, and the panel switch is left
            // to whatever listens to it.
            DailyButton.isOn = true;
        }
    }

    void InitWindows()
    {
        if (DailyButton.isOn)
        {
            OpenDailyReward();
        }
        else
        {
            DailyButton.isOn = true;
        }
    }

    void InitDailyReward()
    {
        // The lucky draw is parented first, so it comes before the daily items in the holder's
        // child order.
        ArrangeLuckyDraw(Rewards.LuckyDraw, DailyRewardContentHolder);
        ArrangeRewardItems(Rewards.DailyLogin, DailyRewardContentHolder, false);
    }

    void InitVIPReward()
    {
        ArrangeVIPRewardItems(Rewards.VIPRewards, VIPRewardContentHolder, false);
    }

    void InitMoreGamesReward()
    {
        ArrangeMoreGamesReward(Rewards.CrossPromotions, MoreGamesContentHolder);
    }

    void ArrangeMoreGamesReward(IReward[] rewards, GameObject contentHolder)
    {
        foreach (var item in rewards)
        {
            // Validity is read only when Start builds the list, so an item claimed later still
            // shows until the list is built again.
            if (item.Validity != RewardValidity.AlreadyClaim)
            {
                GameObject rewardGO = Instantiate(MoreGamesRewardItemPrefab);
                MoreGamesRewardItem rewardItem = rewardGO.GetComponent<MoreGamesRewardItem>();
                rewardItem.SetData(item);
                rewardGO.transform.SetParent(contentHolder.transform);
                // SetParent keeps the world transform by default, which can leave a non-unit local
                // scale, so it is reset to 1.
                rewardGO.transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    /// <summary>
    /// A single reward, added whatever its validity.
    /// </summary>
    void ArrangeLuckyDraw(IReward reward, GameObject contentHolder)
    {
        GameObject rewardGO = Instantiate(LuckyDrawPrefab);
        LuckyDrawRewardItem rewardItem = rewardGO.GetComponent<LuckyDrawRewardItem>();
        rewardItem.SetData(reward);
        rewardGO.transform.SetParent(contentHolder.transform);
        rewardGO.transform.localScale = new Vector3(1, 1, 1);
    }

    void ArrangeRewardItems(IReward[] rewards, GameObject contentHolder,bool useDesc)
    {
        foreach (var item in rewards)
        {
            if (item.Validity != RewardValidity.AlreadyClaim)
            {
                GameObject rewardGO = Instantiate(RewardItemPrefab);
                RewardItem rewardItem = rewardGO.GetComponent<RewardItem>();
                rewardItem.useDesc = useDesc;
                rewardItem.SetData(item);
                rewardGO.transform.SetParent(contentHolder.transform);
                rewardGO.transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    void ArrangeVIPRewardItems(IReward[] rewards, GameObject contentHolder, bool useDesc)
    {
        foreach (var item in rewards)
        {
            // Unlike the daily and cross-promotion lists, only ValidToClaim items are shown here,
            // so every other validity is hidden too, not just AlreadyClaim.
            if (item.Validity == RewardValidity.ValidToClaim)
            {
                GameObject rewardGO = Instantiate(VIPItemPrefab);
                VIPRewardItem rewardItem = rewardGO.GetComponent<VIPRewardItem>();
                rewardItem.useDesc = useDesc;
                rewardItem.SetData(item);
                rewardGO.transform.SetParent(contentHolder.transform);
                rewardGO.transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    public void OpenDailyReward()
    {
        DailyRewardWindow.SetActive(true);
        VIPWindow.SetActive(false);
        MoreGamesWindow.SetActive(false);
    }

    /// <summary>
    /// Hides all three panels and shows none.
    /// </summary>
    public void OpenSocial()
    {
        DailyRewardWindow.SetActive(false);
        VIPWindow.SetActive(false);
        MoreGamesWindow.SetActive(false);
    }

    public void OpenVIP()
    {
        DailyRewardWindow.SetActive(false);
        VIPWindow.SetActive(true);
        MoreGamesWindow.SetActive(false);
    }

    public void OpenMoreGames()
    {
        DailyRewardWindow.SetActive(false);
        VIPWindow.SetActive(false);
        MoreGamesWindow.SetActive(true);
    }
}
