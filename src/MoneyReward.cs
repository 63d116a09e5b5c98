/*
 * Adds the reward's amount to the saved money balance, then records the claimed state and raises
 * onClaim with the amount granted.
 */
using System;
using UnityEngine;

public class MoneyReward : BaseReward
{

	public MoneyReward (string id, string name, string desc, Sprite icon, int amount, bool canDouble) : base(id, name, desc, icon, amount, canDouble)
	{
	}

	public MoneyReward (string id, string name, string desc, Sprite icon, int amount, bool canDouble, IValidator validator) : base(id, name, desc, icon, amount, canDouble, validator)
	{
	}


	#region implemented abstract members of BaseReward


	public override bool Claim (bool isDouble)
	{
		if (Validity == RewardValidity.ValidToClaim) {
			int num = 1;
			if (CanDouble && isDouble) {
				num = 2;
			}
			// Example: Amount 50 with CanDouble and isDouble both true adds 100, otherwise 50;
			// nothing changes unless the validator reports ValidToClaim.
			SaveGame.money = SaveGame.money + Amount * num;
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
