/*
 * A lucky-draw reward that holds a list of other rewards and, when its own validator allows, picks
 * one at random and claims it for the player. The pick is kept as ClaimedReward, the draw's id is
 * marked claimed, an analytics event reports the prize type, and onClaim passes on the prize
 * amount. Validity and saving both go through validator, so it must be set, by the second
 * constructor or the public field, before either is used.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RandomReward: IReward
{
	private readonly string m_id;
	private readonly string m_name;
	private readonly string m_desc;
	private readonly Sprite m_icon;
	/// <summary>
	/// CanDouble returns this; the chosen prize applies doubling itself from the isDouble argument.
	/// </summary>
	private readonly bool m_canDouble;
    public IValidator validator;

	private List<IReward> m_rewardList;

	/// <summary>
	/// Rewards hands out this same array instance until AddReward or RemoveReward clears it.
	/// </summary>
	private IReward[] m_rewardArray;

	private IReward m_claimedReward;

	/// <summary>
	/// Null or empty rewards leave the list empty; prizes can still be added later with AddReward.
	/// </summary>
	public RandomReward (string id, string name, string desc, Sprite icon, params IReward[] rewards)
	{
		m_id = id;
		m_name = name;
		m_desc = desc;
		m_icon = icon;
		m_rewardList = new List<IReward>();
		if (rewards != null && rewards.Length > 0) {
			for (int i = 0; i < rewards.Length; i++){
				AddReward(rewards[i]);
			}
		}
	}

	public RandomReward (string id, string name, string desc, Sprite icon, IValidator validator, params IReward[] rewards): this (id, name, desc, icon, rewards)
	{
		this.validator = validator;
	}

	#region IReward implementation

	public event Action<int> onClaim = delegate {};

	public string Id {
		get {
			return m_id;
		}
	}

	public string Name {
		get {
			return m_name;
		}
	}

	public string Description {
		get {
			return m_desc;
		}
	}

	public Sprite Icon {
		get {
			return m_icon;
		}
	}

	/// <summary>
	/// The draw has no amount of its own; read the prize amount from ClaimedReward after a claim.
	/// </summary>
	public int Amount {
		get {
			return 0;
		}
	}

	public bool CanDouble {
		get {
			return m_canDouble;
		}
	}

	public RewardValidity Validity {
		get {
			return validator.CheckValidity(m_id);
		}
	}

	public IReward[] Rewards {
		get {
			// The cached array is rebuilt after the list changes.
			if (m_rewardArray == null) {
				m_rewardArray = m_rewardList.ToArray();
			}
			return m_rewardArray;
		}
	}

	public IReward ClaimedReward {
		get{
			return m_claimedReward;
		}
	}

	public bool Claim (bool isDouble)
	{
		if (Validity == RewardValidity.ValidToClaim) {
			// Unity's integer Range excludes its upper bound, so this draws 0 to 3n-1, and modulo
			// n hits each index exactly three times. Example: 4 rewards draws 0..11, and 9 % 4
			// picks index 1.
			int idx = UnityEngine.Random.Range(0, m_rewardList.Count * 3) % m_rewardList.Count;
			m_claimedReward = m_rewardList[idx];
			// The prize is claimed through its own validator and doubling rules; the draw's
			// claimed state is saved afterwards whatever the prize's Claim returns.
			m_claimedReward.Claim(isDouble);
			SaveClaimedState ();
			// Money and gold amounts go into separate analytics arguments, while power-ups report
			// only their type with zero amounts.
			if (m_claimedReward is MoneyReward) {
				AnalyticsManager.SendClaimedLuckyDraw(Analytics.LuckyDrawType.MONEY, m_claimedReward.Amount, 0);
			}
			else if (m_claimedReward is GoldReward) {
				AnalyticsManager.SendClaimedLuckyDraw(Analytics.LuckyDrawType.GOLD, 0, m_claimedReward.Amount);
			}
			else if (m_claimedReward is PowerUpReward) {
				PowerUps.PowerUpType type = ((PowerUpReward)m_claimedReward).Type;
				switch (type) {
				case PowerUps.PowerUpType.OCHA:
					AnalyticsManager.SendClaimedLuckyDraw(Analytics.LuckyDrawType.POWER_UP_OCHA, 0, 0);
					break;
				case PowerUps.PowerUpType.MAGIC_HOURGLASS:
					AnalyticsManager.SendClaimedLuckyDraw(Analytics.LuckyDrawType.POWER_UP_HOUR_GLASS, 0, 0);
					break;
				case PowerUps.PowerUpType.SERVING_BOT:
					AnalyticsManager.SendClaimedLuckyDraw(Analytics.LuckyDrawType.POWER_UP_SERVBOT, 0, 0);
					break;
				}
			}
			if (onClaim != null){
				// Listeners get the prize's base Amount, not any doubled amount the prize granted.
				onClaim(m_claimedReward.Amount);
			}
			return true;
		}
		return false;
	}

	public void SaveClaimedState ()
	{
		validator.SaveClaimedState(m_id);
	}

	#endregion

	/// <summary>
	/// Arrays returned earlier by Rewards keep the old contents; the next read builds a new one.
	/// </summary>
	public void AddReward (IReward reward)
	{
		m_rewardList.Add (reward);
		m_rewardArray = null;
	}

	public void RemoveReward (IReward reward)
	{
		// Removes only the first matching entry; a reward not in the list changes nothing but
		// still drops the cache.
		m_rewardList.Remove (reward);
		m_rewardArray = null;
	}
}
