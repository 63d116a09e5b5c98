/*
 * Shows one reward as a UI item with its title, amount and sprite, and wires its claim and
 * double-claim buttons. A plain claim takes the reward once and removes the item. A double claim
 * plays a rewarded video and claims doubled when the video completes. Both paths report to
 * analytics and refresh a notification category chosen from substrings of the reward's id.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RewardItem : MonoBehaviour
{
	public Image RewardSprite;
	public Text RewardAmount;
	public Text RewardTitle;
	public bool useDesc;
	public Sprite MoneySprite;
	public Sprite GoldSprite;
	public Button ClaimButton;
	public Button DoubleClaimButton;

	protected IReward reward;

   	/// <summary>
   	/// Stores the reward first, because the click handlers and GetRewardType read this field later.
   	/// </summary>
   	public virtual void SetData(IReward reward)
    {
        this.reward = reward;

        // useDesc shows the description in place of the name.
        RewardTitle.text = !useDesc ? reward.Name : reward.Description;
        RewardAmount.text = reward.Amount.ToString();
        SetButtons(reward);
        
        ClaimButton.onClick.AddListener( () => { Claim(); } );
        DoubleClaimButton.onClick.AddListener( () => { DoubleClaim(); } );
    }

    protected virtual void Claim() {
        reward.Claim(false);
        Destroy(gameObject);
        // Unity's Destroy takes effect at the end of the frame, so reward is still readable in
        // this call.
        UpdateNotification();
	}
    
    protected virtual void DoubleClaim()
    {
		// The request is logged before the readiness check, so it is sent even when no video is
		// available.
		SendAnalytics(Analytics.VideoState.AD_REQUESTED, reward);
		
        if (AdsManager.IsRewardedVideoReady())
        {	
            // Subscribes before the video is shown so that its completion is caught.
            AdsManager.onRewardedVideoCompleted += AdsManager_OnRewardedVideoCompleteE;
            
            AdsManager.ShowVideoAds(true);
            
            UpdateNotification();
            
            SendAnalytics(Analytics.VideoState.adsView, reward);
            Debug.Log("Calling video ads");
        }
        else
        {
			UIEvent.OpenPopUp(Localization.Get("ui.no_video"), Localization.Get("ui.no_video_available"), true);
        }
    }

	private void SendAnalytics(Analytics.VideoState state, IReward reward)
	{
		NotificationCenter.NotificationType type = GetRewardType();
		// Ids counted as DailyLogin, including lucky draw ids, report doubleDailyReward; every
		// other reward reports doubleShareReward.
		if (type == NotificationCenter.NotificationType.DailyLogin)
		{
			AnalyticsManager.SendVideoAds(Analytics.VideoSource.doubleDailyReward, state, Analytics.VideoType.incentiveAds, reward);
		}
		else
		{
			AnalyticsManager.SendVideoAds(Analytics.VideoSource.doubleShareReward, state, Analytics.VideoType.incentiveAds, reward);
		}
	}

    protected void UpdateNotification()
    {
        NotificationCenter.UpdateNotification(GetRewardType());
    }

	private NotificationCenter.NotificationType GetRewardType()
	{
		// The checks run in order and the first match wins, so an id such as
		// "friend_daily_share_reward" maps to DailyShare.
		if (reward.Id.Contains("daily_login_reward") || reward.Id.Contains("lucky_draw_reward"))
			return NotificationCenter.NotificationType.DailyLogin;
		else if (reward.Id.Contains("daily_share_reward"))
			return NotificationCenter.NotificationType.DailyShare;
		else if (reward.Id.Contains("friend"))
			return NotificationCenter.NotificationType.FriendReward;
		else if (reward.Id.Contains("cross_promo"))
			return NotificationCenter.NotificationType.CrossPromoReward;

		// Used for any id that matches none of the substrings above.
		return NotificationCenter.NotificationType.KadoSakuReward;
	}

    /// <summary>
    /// Follows the same steps as the ad completion handler but does not change the AdsManager
    /// subscription.
    /// </summary>
    public void HandleOnVideoWatched()
    {
        reward.Claim(true);
        Debug.Log("Video ads completed");

		SendAnalytics(Analytics.VideoState.AD_WATCHED, reward);
		UpdateNotification();

        Destroy(gameObject);
    }

    protected void SetRewardSprite(IReward reward)
    {
		// Compares exact types, so a subclass of either type does not match, and any other reward
		// keeps the current sprite.
		if (reward.GetType() == typeof(GoldReward))
        {
            RewardSprite.sprite = GoldSprite;
        }
        else if (reward.GetType() == typeof(MoneyReward))
        {
            RewardSprite.sprite = MoneySprite;
        }
	}

	protected virtual void SetButtons(IReward reward) 
	{
		// Both buttons become interactable only when the reward reports ValidToClaim.
		if (reward.Validity == RewardValidity.ValidToClaim)
        {
            ClaimButton.interactable = true;
            DoubleClaimButton.interactable = true;
		}
		else
		{
			if (ClaimButton != null)
	            ClaimButton.interactable = false;

			if (DoubleClaimButton != null)
	           DoubleClaimButton.interactable = false;
		}
        
        SetRewardSprite (reward);
        
        // With no double button the visibility step is skipped; the sprite has already been set.
        if(DoubleClaimButton == null) return;
        
        if(!reward.CanDouble)
        {
        	DoubleClaimButton.gameObject.SetActive(false);
        }
        else
        {
			DoubleClaimButton.gameObject.SetActive(true);
        }
	}

    void OnDestroy()
    {
        // A video that never completed must not claim for an item that is gone.
        AdsManager.onRewardedVideoCompleted -= AdsManager_OnRewardedVideoCompleteE;
    }

    void AdsManager_OnRewardedVideoCompleteE()
    {
        // Unsubscribes first, so a later completion event cannot claim again through this item.
        AdsManager.onRewardedVideoCompleted -= AdsManager_OnRewardedVideoCompleteE;
        reward.Claim(true);
        Debug.Log("Video ads completed");

		SendAnalytics(Analytics.VideoState.AD_WATCHED, reward);
		UpdateNotification();

        Destroy(gameObject);
    }
}
