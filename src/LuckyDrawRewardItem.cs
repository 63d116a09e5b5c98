/*
 * Binds a reward to a lucky-draw list item whose button opens the lucky draw dialog instead of
 * claiming directly, and refreshes buttons and notification after the reward reports a claim.
 */
using UnityEngine;
using UnityEngine.UI;
using RSG;
using Utilities;
using Mercury;
using Mercury.Helper;

public class LuckyDrawRewardItem : RewardItem
{

    #region implemented abstract members of RewardItem

    public virtual void SetData (IReward reward)
	{
		this.reward = reward;
		SetButtons (reward);
		ClaimButton.onClick.AddListener( delegate() {
			Claim();		
		});
		this.reward.onClaim += OnClaim;
	}

	void OnClaim (int amount)
	{
		// Buttons refresh one second after the claim, while the notification updates at once.
		CoroutineManager.WaitAndDo (1f, () => {
			SetButtons (reward);
		});
		UpdateNotification ();
	}

	protected override void Claim ()
	{
		UIEvent.OpenLuckyDrawDialog();
	}
    #endregion
}
