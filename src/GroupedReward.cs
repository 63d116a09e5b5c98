/*
 * Combines several rewards into one claimable reward: Sequential mode hands out one child per
 * claim in rotation, and Concurrent mode hands out every child at once. A claim goes through only
 * when the validator reports ValidToClaim for the group's id. The rotation position is saved in
 * ObscuredPrefs under the id plus "_index", so it survives restarts. Each successful claim saves
 * the validator state and the index, then raises onClaim.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class GroupedReward : IReward
{
	public enum GroupMode
	{
		Sequential,
		Concurrent
	}

	readonly string m_id;
	readonly string m_name;
	readonly string m_desc;
	readonly Sprite m_icon;

	public IValidator validator;

	List<IReward> m_rewardList;
	IReward[] m_rewardArray;
	GroupMode m_mode;

	/// <summary>
	/// Position of the child the next Sequential claim gives out; it is also the child whose Amount
	/// and CanDouble are reported.
	/// </summary>
	int m_idx;


	#region IReward implementation

	public GroupedReward(string id, string name, string desc, Sprite icon, GroupMode mode, params IReward[] rewards)
	{
		m_id = id;
		m_name = name;
		m_desc = desc;
		m_icon = icon;
		m_rewardList = new List<IReward>();
		m_mode = mode;

		if(rewards != null && rewards.Length > 0)
		{
			for(int i = 0; i < rewards.Length; i++)
			{
				AddReward(rewards[i]);
			}
		}
		
		// Reads the rotation position back from the same key that SaveClaimedState writes.
		m_idx = ObscuredPrefs.GetInt(m_id + "_index");
	}

	public GroupedReward(string id, string name, string desc, Sprite icon, IValidator validator, GroupMode mode, params IReward[] rewards) : this(id, name, desc, icon, mode, rewards)
	{
		this.validator = validator;
	}

	public event Action<int> onClaim = delegate { };

	public string Id
	{
		get
		{
			return m_id;
		}
	}

	public string Name
	{
		get
		{
			return m_name;
		}
	}

	public string Description
	{
		get
		{
			return m_desc;
		}
	}

	public Sprite Icon
	{
		get
		{
			return m_icon;
		}
	}

	public int Amount
	{
		get
		{
			switch(m_mode)
			{
				case GroupMode.Sequential:
					// Reports only the child the next claim would give, not the whole group.
					return m_rewardList[m_idx].Amount;
	
				case GroupMode.Concurrent:
					// Adds up every child, so children worth 50 and 100 report 150.
					int amount = 0;
	
					for(int i = 0; i < m_rewardList.Count; i++)
					{
						amount += m_rewardList[i].Amount;
					}
	
					return amount;
			}

			return 0;
		}
	}

	public bool CanDouble
	{
		get
		{
			switch(m_mode)
			{
				case GroupMode.Sequential:
					return m_rewardList[m_idx].CanDouble;
				
				case GroupMode.Concurrent:
					// The group counts as doublable if at least one child can be doubled.
					bool candouble = false;
	
					for(int i = 0; i < m_rewardList.Count; i++)
					{
						candouble |= m_rewardList[i].CanDouble;
					}
					
					return candouble;
			}

			return false;
		}
	}

	public RewardValidity Validity
	{
		get
		{
			// Validity is checked against the group's own id, not against any child's id.
			return validator.CheckValidity(m_id);
		}
	}

	public IReward[] Rewards
	{
		get
		{
			// The array is cached and rebuilt after the list changes.
			if(m_rewardArray == null)
			{
				m_rewardArray = m_rewardList.ToArray();
			}

			return m_rewardArray;
		}
	}

	public GroupMode Mode
	{
		get
		{
			return m_mode;
		}
	}

	public bool Claim(bool isDouble)
	{
		if(Validity == RewardValidity.ValidToClaim)
		{
			switch(m_mode)
			{
				case GroupMode.Sequential:
					m_rewardList[m_idx].Claim(isDouble);
					// Wraps back to the first child, so with three children index 2 becomes (2+1)
					// % 3 = 0.
					m_idx = (m_idx+1) % m_rewardList.Count;
					break;

				case GroupMode.Concurrent:
					for(int i = 0; i < m_rewardList.Count; i++)
					{
						m_rewardList[i].Claim(isDouble);
					}
					// Concurrent mode has no rotation, so the stored index stays at zero.
					m_idx = 0;
					break;
			}

			// Runs after the index has moved, so the saved index points at the next child to
			// claim.
			SaveClaimedState();
			// The event always passes 0, whatever the mode or the child that was claimed.
			onClaim(0);
			
			return true;
		}

		return false;
	}

	public void SaveClaimedState()
	{
		validator.SaveClaimedState(m_id);
		ObscuredPrefs.SetInt(m_id + "_index", m_idx);
	}

	#endregion

	#region Public methods

	public void AddReward(IReward reward)
	{
		m_rewardList.Add(reward);
		// Clearing the cache makes the next Rewards read rebuild the array from the list.
		m_rewardArray = null;
	}

	public void RemoveReward(IReward reward)
	{
		m_rewardList.Remove(reward);
		m_rewardArray = null;
		// An index left past the end wraps to the first reward, as a claim's does.
		if(m_idx >= m_rewardList.Count)
		{
			m_idx = 0;
		}
	}

	#endregion
}
