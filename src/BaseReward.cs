/*
 * Base for rewards with a fixed id, text keys, icon, amount and a flag for doubling. Claiming is
 * left to subclasses. Validity and the saved claimed state go to an optional validator keyed by
 * the reward id.
 */
using System;
using UnityEngine;

/// <summary>
/// Without a validator it is always valid and keeps no claimed state (entries of a group).
/// </summary>
public abstract class BaseReward : IReward
{
    private readonly string m_id;
    private readonly string m_name;
    private readonly string m_desc;
    private readonly Sprite m_icon;
    private readonly int m_amount;
    private readonly bool m_canDouble;
    private readonly IValidator m_validator;

    /// <summary>
    /// Builds a reward with no validator.
    /// </summary>
    public BaseReward(string id, string name, string desc, Sprite icon, int amount, bool canDouble)
        : this(id, name, desc, icon, amount, canDouble, null)
    {
    }

    public BaseReward(string id, string name, string desc, Sprite icon, int amount, bool canDouble, IValidator validator)
    {
        m_id = id;
        m_name = name;
        m_desc = desc;
        m_icon = icon;
        m_amount = amount;
        m_canDouble = canDouble;
        m_validator = validator;
    }

    public abstract event Action<int> onClaim;

    public string Id
    {
        get { return m_id; }
    }

    public string Name
    {
        // Name and Description hold localization keys, which are translated on each read.
        get { return Localization.Get(m_name); }
    }

    public string Description
    {
        get { return Localization.Get(m_desc); }
    }

    public Sprite Icon
    {
        get { return m_icon; }
    }

    public int Amount
    {
        get { return m_amount; }
    }

    public bool CanDouble
    {
        get { return m_canDouble; }
    }

    public RewardValidity Validity
    {
        get
        {
            if (m_validator == null)
            {
                return RewardValidity.ValidToClaim;
            }
            // The validator decides by id alone; the reward's other data are not passed to it.
            return m_validator.CheckValidity(m_id);
        }
    }

    public abstract bool Claim(bool isDouble);

    public void SaveClaimedState()
    {
        if (m_validator != null)
        {
            m_validator.SaveClaimedState(m_id);
        }
    }
}
