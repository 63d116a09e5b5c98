/*
 * A reward that adds its amount, doubled when doubling is both allowed and requested, to the saved
 * gold. It then records the claim and reports the gold added.
 */
using System;
using UnityEngine;

public class GoldReward : BaseReward
{

	public GoldReward (string id, string name, string desc, Sprite icon, int amount, bool canDouble) : base(id, name, desc, icon, amount, canDouble)
	{
	}

	public GoldReward (string id, string name, string desc, Sprite icon, int amount, bool canDouble, IValidator validator) : base(id, name, desc, icon, amount, canDouble, validator)
	{
	}


	#region implemented abstract members of BaseReward


	public override bool Claim (bool isDouble)
	{
		// Any other validity returns false and changes nothing.
		if (Validity == RewardValidity.ValidToClaim) {
			int num = 1;
			if (CanDouble && isDouble) {
				num = 2;
			}
			SaveGame.gold = SaveGame.gold + Amount * num;
			SaveClaimedState();
			if (onClaim != null){
				onClaim(Amount * num);
			}
			return true;
		}
		return false;
	}

    public override event Action<int> onClaim = delegate {};
	#endregion
}
