using Mercury.Event;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The restaurant's two faces: the play HUD while a stage plays, the upgrade view with the
/// player's money and gold in upgrade mode. The upgrade buttons follow SetUpgradeButtonMessage:
/// the world's patience, bonus and bonus time upgrades and one button per ingredient of the order
/// template, in order; a null world or template hides them.
/// </summary>
public class InGameUI : MonoBehaviour
{
    public GameObject playHud;
    public GameObject upgradeView;

    /// <summary>
    /// {0} the money and {1} the gold.
    /// </summary>
    public Text funds;
    public string fundsFormat;

    public UpgradeButton patienceButton;
    public UpgradeButton bonusButton;
    public UpgradeButton bonusTimeButton;
    public UpgradeButton[] ingredientButtons;

    #region Unity Implementation

    private void OnEnable()
    {
        Messenger.Instance.Subscribe<ShowInGameUIMessage>(HandleShowInGameUI);
        Messenger.Instance.Subscribe<SetUpgradeButtonMessage>(HandleSetUpgradeButton);
    }

    private void OnDisable()
    {
        if (Messenger.Instance != null)
        {
            Messenger.Instance.Unsubscribe<ShowInGameUIMessage>(HandleShowInGameUI);
            Messenger.Instance.Unsubscribe<SetUpgradeButtonMessage>(HandleSetUpgradeButton);
        }
    }

    /// <summary>
    /// An upgrade spends money and gold, so the funds are shown anew each frame.
    /// </summary>
    private void Update()
    {
        if (upgradeView.activeSelf)
        {
            funds.text = string.Format(fundsFormat, SaveGame.money, SaveGame.gold);
        }
    }

    #endregion

    #region Private Methods

    private bool HandleShowInGameUI(BaseMessage message)
    {
        bool upgradeMode = ((ShowInGameUIMessage)message).uiType == ShowInGameUIMessage.InGameUIType.UpgradeMode;
        playHud.SetActive(!upgradeMode);
        upgradeView.SetActive(upgradeMode);
        return false;
    }

    private bool HandleSetUpgradeButton(BaseMessage message)
    {
        SetUpgradeButtonMessage upgradeMessage = (SetUpgradeButtonMessage)message;
        World world = upgradeMessage.world;
        patienceButton.SetUpgradable(world != null ? world.GetPatienceUpgrade() : null);
        bonusButton.SetUpgradable(world != null ? world.GetBonusUpgrade() : null);
        bonusTimeButton.SetUpgradable(world != null ? world.GetBonusTimeUpgrade() : null);

        int count = 0;
        if (upgradeMessage.orderTemplate != null)
        {
            foreach (IIngredientSlot slot in upgradeMessage.orderTemplate.IngredientSlots)
            {
                foreach (IIngredient ingredient in slot.ValidIngredients)
                {
                    ingredientButtons[count++].SetUpgradable((IUpgradable)ingredient);
                }
            }
        }
        for (int i = count; i < ingredientButtons.Length; i++)
        {
            ingredientButtons[i].SetUpgradable(null);
        }
        return false;
    }

    #endregion
}
