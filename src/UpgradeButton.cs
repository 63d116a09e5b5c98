using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One upgrade: its icon and, by format, its name ({0}), level ({1}) of max ({2}), money ({3}) and
/// gold ({4}) price and description ({5}). A tap upgrades it; a refused upgrade asks for its offer.
/// </summary>
public class UpgradeButton : MonoBehaviour
{
    public Image icon;
    public Text label;
    public string format;

    private IUpgradable m_upgradable;

    /// <summary>
    /// Null hides the button.
    /// </summary>
    public void SetUpgradable(IUpgradable upgradable)
    {
        m_upgradable = upgradable;
        gameObject.SetActive(upgradable != null);
        if (upgradable != null)
        {
            Show();
        }
    }

    public void Upgrade()
    {
        if (m_upgradable.Upgrade())
        {
            Show();
        }
    }

    private void Show()
    {
        icon.sprite = m_upgradable.GetIcon(m_upgradable.UpgradeLevel);
        label.text = string.Format(format, m_upgradable.Name, m_upgradable.UpgradeLevel, m_upgradable.MaxUpgradeLevel,
            m_upgradable.UpgradePrice, m_upgradable.UpgradePriceGold, m_upgradable.UpgradeDescription);
    }
}
