/*
 * Shows one reward's icon, name and amount, and polls the reward's validity every frame so that
 * the claim button is enabled only while the reward is ValidToClaim. A claim made through the
 * button refreshes the item at once instead of waiting for the next frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// onStatusChange tells each change of whether the reward can be claimed.
/// </summary>
public class SpecialRewardItem : MonoBehaviour
{
    public Image icon;
    public Text nameLabel;
    public Text amountLabel;
    public Button claimButton;

    public event Action<bool> onStatusChange;

    private IReward m_reward;
    /// <summary>
    /// m_status starts false, so a reward that is already claimable on its first Refresh raises
    /// onStatusChange(true) once, and it is not raised again until the state flips.
    /// </summary>
    private bool m_status;

    public void SetData(IReward data)
    {
        m_reward = data;
        name = data.Id;
        icon.sprite = data.Icon;
        nameLabel.text = data.Name;
        amountLabel.text = data.Amount.ToString();
        claimButton.onClick.AddListener(Claim);
    }

    private void Update()
    {
        Refresh();
    }

    private void Refresh()
    {
        bool status = m_reward.Validity == RewardValidity.ValidToClaim;
        claimButton.interactable = status;
        if (status != m_status)
        {
            m_status = status;
            if (onStatusChange != null)
            {
                onStatusChange(status);
            }
        }
    }

    private void Claim()
    {
        m_reward.Claim(false);
        Refresh();
    }
}
