/*
 * Builds the special stage button on the top bar and the closed special stage window. The window
 * has two tabs: stages and rewards. Tab calls its open action only when a tab turns on. The stages
 * view holds an empty label and a list root. The rewards view starts hidden. Two templates are
 * registered as prefabs: SpecialStageItem and SpecialRewardItem.
 */
using UnityEngine;
using UnityEngine.UI;

public static class SpecialStageScreens
{
    public static void Build(Transform ui)
    {
        // WorldMapTop/TopBar must already exist under ui.
        UIBuilder.Button("SpecialStages", ui.Find("WorldMapTop/TopBar"), "Special stages", UIEvent.OpenSpecialStage);

        SpecialStageUI window = UIBuilder.Window<SpecialStageUI>("SpecialStage", ui, false);
        Transform panel = window.Dialog.transform;
        ToggleGroup tabs = panel.gameObject.AddComponent<ToggleGroup>();
        window.SpecialStageTab = Tab("StagesTab", panel, tabs, window.OpenSpecialStage);
        window.SpecialRewardTab = Tab("RewardsTab", panel, tabs, window.OpenSpecialReward);
        // The reward badge and its count are children of the rewards tab, and the badge starts
        // hidden.
        window.rewardNotification = UIBuilder.Object("RewardBadge", window.SpecialRewardTab.transform, false);
        window.rewardNotificationCounter = UIBuilder.Text("Count", window.rewardNotification.transform, "");

        window.SpecialStageWindow = UIBuilder.Object("Stages", panel);
        window.EmptyLabel = UIBuilder.Text("Empty", window.SpecialStageWindow.transform, "No special stage now").gameObject;
        window.SpecialStageRoot = UIBuilder.Object("List", window.SpecialStageWindow.transform).transform;
        // The rewards view starts inactive while the stages view starts active. SpecialRewardRoot
        // is the rewards view itself.
        window.SpecialRewardWindow = UIBuilder.Object("Rewards", panel, false);
        window.SpecialRewardRoot = window.SpecialRewardWindow.transform;
        // This is set after both views exist. Turning the toggle on fires Tab's listener, so
        // OpenSpecialStage runs here.
        window.SpecialStageTab.isOn = true;
        UIBuilder.Button("SpecialStageClose", panel, "Close", window.Deactivate);

        GameObject stagePrefab = UIBuilder.Prefab("SpecialStageItem");
        SpecialStageItem stage = stagePrefab.AddComponent<SpecialStageItem>();
        stage.nameLabel = UIBuilder.Text("Name", stagePrefab.transform, "");
        stage.timeLabel = UIBuilder.Text("Time", stagePrefab.transform, "");
        stage.playButton = UIBuilder.Button("Play", stagePrefab.transform, "Play", null);
        // Action gets a "" label, so it still gets a Text, which becomes actionLabel. Neither Play
        // nor Action gets a listener here.
        stage.actionButton = UIBuilder.Button("Action", stagePrefab.transform, "", null);
        stage.actionLabel = stage.actionButton.GetComponent<Text>();
        window.specialStageTemplate = stage;

        GameObject rewardPrefab = UIBuilder.Prefab("SpecialRewardItem");
        SpecialRewardItem reward = rewardPrefab.AddComponent<SpecialRewardItem>();
        // The reward icon is an Image on the prefab's root object.
        reward.icon = rewardPrefab.AddComponent<Image>();
        reward.nameLabel = UIBuilder.Text("Name", rewardPrefab.transform, "");
        reward.amountLabel = UIBuilder.Text("Amount", rewardPrefab.transform, "");
        reward.claimButton = UIBuilder.Button("Claim", rewardPrefab.transform, "Claim", null);
        window.specialRewardTemplate = reward;
    }

    private static Toggle Tab(string name, Transform parent, ToggleGroup group, UnityEngine.Events.UnityAction open)
    {
        Toggle tab = UIBuilder.Object<Toggle>(name, parent);
        // The tab shows its object name, such as "StagesTab", as its label.
        tab.gameObject.AddComponent<Text>().text = name;
        tab.group = group;
        // An if guard means open runs only when the tab turns on, and switching away from it calls
        // nothing.
        tab.onValueChanged.AddListener(delegate(bool on) { if (on) open(); });
        return tab;
    }
}
