/*
 * Builds the vault, the lucky draw window, the vault button on the world map's top bar, and a
 * vault tutorial. The vault has three toggle tabs in one group, each with its own content object,
 * plus four reward item prefabs built by Item. The lucky draw gets three chest buttons from Chest,
 * each filling its animator, content image and amount text. The top bar must already exist under
 * ui at WorldMapTop/TopBar.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using NotificationType = NotificationCenter.NotificationType;

public static class RewardScreens
{
    public static void Build(Transform ui)
    {
        RewardsUI vault = UIBuilder.Window<RewardsUI>("Vault", ui, false);
        Transform panel = vault.Dialog.transform;
        // Putting all three tabs in one ToggleGroup lets only one be on at a time.
        ToggleGroup tabs = panel.gameObject.AddComponent<ToggleGroup>();
        vault.DailyButton = Tab("DailyTab", "Daily", panel, tabs, vault.OpenDailyReward);
        vault.VIPButton = Tab("VIPTab", "VIP", panel, tabs, vault.OpenVIP);
        vault.MoreGamesButton = Tab("MoreGamesTab", "More Games", panel, tabs, vault.OpenMoreGames);
        // Each tab's window and its content holder are the same object.
        vault.DailyRewardWindow = vault.DailyRewardContentHolder = UIBuilder.Object("DailyRewards", panel);
        vault.VIPWindow = vault.VIPRewardContentHolder = UIBuilder.Object("VIPRewards", panel);
        vault.MoreGamesWindow = vault.MoreGamesContentHolder = UIBuilder.Object("MoreGames", panel);
        // This is set after the windows are assigned. Turning a Toggle on fires its
        // onValueChanged, so OpenDailyReward runs during the build.
        vault.DailyButton.isOn = true;
        UIBuilder.Button("VaultClose", panel, "Close", vault.Deactivate);
        // Three item prefabs have both Claim and Double buttons.
        vault.RewardItemPrefab = Item<RewardItem>("RewardItem", "Claim", true).gameObject;
        vault.LuckyDrawPrefab = Item<LuckyDrawRewardItem>("LuckyDrawItem", "Draw", true).gameObject;
        vault.VIPItemPrefab = Item<VIPRewardItem>("VIPRewardItem", "Claim", true).gameObject;
        // The more-games item has no Double button. Its ClaimText is the Text that
        // UIBuilder.Button added for the "" label.
        MoreGamesRewardItem moreGames = Item<MoreGamesRewardItem>("MoreGamesItem", "", false);
        moreGames.ClaimText = moreGames.ClaimButton.GetComponent<Text>();
        moreGames.Background = UIBuilder.Object<Image>("Banner", moreGames.transform);
        vault.MoreGamesRewardItemPrefab = moreGames.gameObject;

        LuckyDrawUI luckyDraw = UIBuilder.Window<LuckyDrawUI>("LuckyDraw", ui, false);
        Transform chests = luckyDraw.Dialog.transform;
        // Each chest's out parameters fill that side's content image and amount text.
        luckyDraw.animatorL = Chest("ChestL", chests, luckyDraw.ChooseL, out luckyDraw.contentL, out luckyDraw.amountL);
        luckyDraw.animatorM = Chest("ChestM", chests, luckyDraw.ChooseM, out luckyDraw.contentM, out luckyDraw.amountM);
        luckyDraw.animatorR = Chest("ChestR", chests, luckyDraw.ChooseR, out luckyDraw.contentR, out luckyDraw.amountR);
        // Six sprites in this order, with reward_money loaded twice, so entries 0 and 1 share the
        // same sprite.
        luckyDraw.icons = new[] { "reward_money", "reward_money", "reward_gold", "reward_ocha", "reward_hourglass", "reward_serving_bot" }
            .Select(name => Resources.Load<Sprite>(name)).ToArray();
        luckyDraw.openDuration = 1.5f;

        // OpenVaultDialog is added as the click listener. The button's notification marker and
        // count are built under it next.
        Button vaultButton = UIBuilder.Button("VaultButton", ui.Find("WorldMapTop/TopBar"), "Vault", UIEvent.OpenVaultDialog);
        NotificationListener listener = vaultButton.gameObject.AddComponent<NotificationListener>();
        // The marker listens for three notification types.
        listener.eventToListen = new[] { NotificationType.DailyLogin, NotificationType.CrossPromoReward, NotificationType.KadoSakuReward };
        listener.NotificationMarker = UIBuilder.Object("VaultMarker", vaultButton.transform);
        listener.NotificationCounter = UIBuilder.Text("VaultCount", listener.NotificationMarker.transform, "");
        listener.AnimationTarget = vaultButton.gameObject;

        // A root Tutorial object with one group keyed "tutorial_vault", whose condition is
        // WaitRewardEmpty.
        new GameObject("Tutorial").AddComponent<TutorialController>().modules = new[] { new TutorialGroup("tutorial_vault", true, new WaitRewardEmpty()) };
    }

    /// <summary>
    /// open is called on every value change of this tab, whether it turns on or off. The toggle's
    /// label is a Text on the same object.
    /// </summary>
    private static Toggle Tab(string name, string label, Transform parent, ToggleGroup group, UnityAction open)
    {
        Toggle tab = UIBuilder.Object<Toggle>(name, parent);
        tab.gameObject.AddComponent<Text>().text = label;
        tab.group = group;
        tab.onValueChanged.AddListener(delegate { open(); });
        return tab;
    }

    /// <summary>
    /// Builds a registered prefab with an icon, a title, an amount and a Claim button. The Double
    /// button exists only when canDouble is true and is null otherwise. Neither button gets a
    /// listener here.
    /// </summary>
    private static T Item<T>(string name, string claim, bool canDouble) where T : RewardItem
    {
        GameObject prefab = UIBuilder.Prefab(name);
        T item = prefab.AddComponent<T>();
        item.RewardSprite = UIBuilder.Object<Image>("Icon", prefab.transform);
        item.RewardTitle = UIBuilder.Text("Title", prefab.transform, "");
        item.RewardAmount = UIBuilder.Text("Amount", prefab.transform, "");
        item.ClaimButton = UIBuilder.Button("Claim", prefab.transform, claim, null);
        item.DoubleClaimButton = canDouble ? UIBuilder.Button("Double", prefab.transform, "Double", null) : null;
        item.MoneySprite = Resources.Load<Sprite>("reward_money");
        item.GoldSprite = Resources.Load<Sprite>("reward_gold");
        return item;
    }

    /// <summary>
    /// The chest button calls choose when clicked. It gets a Content image and an Amount text as
    /// children, and its Animator is returned.
    /// </summary>
    private static Animator Chest(string name, Transform parent, UnityAction choose, out Image content, out Text amount)
    {
        Button chest = UIBuilder.Button(name, parent, null, choose);
        content = UIBuilder.Object<Image>("Content", chest.transform);
        amount = UIBuilder.Text("Amount", chest.transform, "");
        return chest.gameObject.AddComponent<Animator>();
    }
}
