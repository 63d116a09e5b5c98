/*
 * Adds the reward's amount to one of three saved power-up counters, chosen by the type fixed at
 * construction, doubling when the reward allows it and the caller asks. Claim then records the
 * claimed state and raises onClaim with the granted count.
 */
using System;
using UnityEngine;

public class PowerUpReward : BaseReward
{
	/// <summary>
	/// Selects the counter Claim increases and is exposed through Type so a lucky draw can report
	/// which power-up it gave.
	/// </summary>
	private PowerUps.PowerUpType m_type;

	public PowerUpReward (string id, string name, string desc, Sprite icon, int amount, bool canDouble, PowerUps.PowerUpType type) : base(id, name, desc, icon, amount, canDouble)
	{
		m_type = type;
	}

	public PowerUpReward (string id, string name, string desc, Sprite icon, int amount, bool canDouble, PowerUps.PowerUpType type, IValidator validator) : base(id, name, desc, icon, amount, canDouble, validator)
	{
		m_type = type;
	}

	public PowerUps.PowerUpType Type {
		get{
			return m_type;
		}
	}

	#region implemented abstract members of BaseReward
	public override bool Claim (bool isDouble)
	{
		if (Validity == RewardValidity.ValidToClaim) {
			int num = 1;
			if (CanDouble && isDouble) {
				num = 2;
			}
			// A type outside these three cases adds nothing but still saves the claimed state and
			// returns true.
			switch (m_type) {
			case PowerUps.PowerUpType.OCHA:
				// Example: Amount 2, doubled, adds 4 to OchaCount.
				SaveGame.OchaCount = SaveGame.OchaCount + Amount * num;
				break;
			case PowerUps.PowerUpType.MAGIC_HOURGLASS:
				SaveGame.HourglassCount = SaveGame.HourglassCount + Amount * num;
				break;
			case PowerUps.PowerUpType.SERVING_BOT:
				SaveGame.BotCount = SaveGame.BotCount + Amount * num;
				break;
			}
			SaveClaimedState ();
			if (onClaim != null) {
				onClaim (Amount * num);
			}
			return true;
		}
		return false;
	}
	public override event Action<int> onClaim = delegate {};
	#endregion

}
