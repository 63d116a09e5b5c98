/*
 * Shows a cross-promotion reward: an already-claimed reward hides its item, otherwise the
 * promotion matching the reward id supplies the background image and install link. The button
 * installs until the reward becomes claimable, then claims through the base item.
 */
using UnityEngine;
using UnityEngine;
using UnityEngine.UI;
using RSG;
using Utilities;
using Mercury;

public class MoreGamesRewardItem : RewardItem
{
	public Text ClaimText;
	public Image Background;

	/// <summary>
	/// Set in SetData only when the reward is not already claimed; Claim reads its InstallUrl.
	/// </summary>
	private CrossPromotion promo;
	public override void SetData (IReward reward)
	{
		// ------ @mark - Set Reward Data -------
		this.reward = reward;
		RewardAmount.text = reward.Amount.ToString();
		Debug.Log ("Set more games reward data = " + reward.Validity);
        if (reward.Validity == RewardValidity.AlreadyClaim)
        {
			gameObject.SetActive (false);
		}
		else 
		{
			promo = CrossPromotion.Get(reward.Id);
			ImageDownloader.DownloadImage(Background, promo.ImgUrl, true);
		}
        
		// ------ @mark - Set Buttons -----------
		SetButtons (reward);
		ClaimButton.onClick.AddListener( delegate() {
			Claim();		
		});
	}

	/// <summary>
	/// Re-evaluates the label each time the item becomes active, so a reward whose validity changed
	/// meanwhile shows the right text; skipped before SetData runs.
	/// </summary>
	void OnEnable ()
	{
		if(reward != null)
			SetButtons (reward);
	}

	protected override void SetButtons (IReward reward)
	{
		SetRewardSprite (reward);
		// AlreadyClaim sets no label and keeps the previous text.
		if (reward .Validity == RewardValidity.InvalidToClaim) {
			ClaimText.text = Localization.Get("ui.button.install");
		} else if (reward.Validity == RewardValidity.ValidToClaim) {
			ClaimText.text = Localization.Get("ui.button.claim");
		}

	}

	protected override void Claim ()
	{
		Debug.Log ("Set more games reward data = " + reward.Validity);
		if (reward.Validity == RewardValidity.InvalidToClaim) {
			// While the reward is not claimable, pressing opens the promotion's install page.
			Application.OpenURL(promo.InstallUrl);
		} else if (reward.Validity == RewardValidity.ValidToClaim) {
			base.Claim ();
		} 
	}
}
