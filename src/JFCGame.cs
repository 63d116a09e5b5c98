/*
 * Game root that loads data, wires message handlers, and manages the stamina display, stage
 * loading and the comeback gift. Init loads the core_data text assets, localization, the save and
 * the data tables before subscribing the four stage handlers, which OnDestroy unsubscribes. Play
 * and upgrade requests are checked for unlock and stamina and become PrepareSceneChangeMessages. A
 * later LoadStageMessage routes to LoadStageToPlay or LoadStageToUpgrade. The last-play time is
 * saved on pause and quit and checked at startup to grant gold after a long absence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using CodeStage.AntiCheat.ObscuredTypes;
using Fentaza.IAP;
using Mercury;
using Mercury.Event;
using Mercury.Helper;
using Mercury.UI;
using Mercury.Util;
using Mercury.Util.Storage;

using UnityEngine;

public class JFCGame : MercuryGame
{
    public string menuBGM;
    public int menuSceneIndex;
    public int mainSceneIndex;
    public float bannerMinimumRatio;
    public string stageForReview;
    public string reviewUsTitle;
    public string reviewUsMessage;
    public string promoPid;

    private bool m_isInitialized;
    private bool m_isAutoLogin;
    private float m_menuBGMLength;

    public bool CanShowBannerAds
    {
        get
        {
            // Banners show only on screens narrower than the threshold; for example 1080x1920
            // gives 0.5625, which passes a minimum of 0.6, while 1920x1080 gives 1.78 and fails.
            float cameraRatio = (float)Screen.width / (float)Screen.height;
            return (cameraRatio < this.bannerMinimumRatio);
        }
    }
    // Initialization
    #region Initialization

    private void UpdateStamina(float dt)
    {
        // Runs on each game update through onGameUpdate; at or above max, the timer key shows the
        // localized full text instead of a countdown.
        UIContext.Store("stamina_global", SaveGame.stamina);
        UIContext.Store("stamina_max_global", SaveGame.maxStamina);

        if (SaveGame.stamina >= SaveGame.maxStamina)
        {
            UIContext.Store("stamina_time_global", Localization.Get("ui.full"));
        }
        else
        {
            UIContext.Store("stamina_time_global", SaveGame.staminaRegenTime.ToMMSS());
        }
    }

    private bool HandlePlayStage(BaseMessage msg)
    {
        var m = msg as PlayStageMessage;

        var stage = Stage.Get(m.stageId);

        // Both the world and the stage must be unlocked before stamina is checked.
        if (!stage.World.Status || !stage.Status)
        {
            Messenger.Instance.QueueMessage(new ShowInfoMessage() { message = Localization.Get("info.not_yet_unlocked.message"), });
        }
        else if (SaveGame.stamina <= 0)
        {
            var msgNotEnoughStamina = NotEnoughStaminaMessage.Instance;
            // The stamina message comes from a shared instance and gets a retry that re-runs this
            // whole check with the same request, so unlock and stamina are tested again.
            msgNotEnoughStamina.callback += () => { this.HandlePlayStage(msg); };
            Messenger.Instance.QueueMessage(msgNotEnoughStamina);
        }
        else
        {
            var currentMusic = AudioController.GetCurrentMusic();
            if (currentMusic != null)
            {
                currentMusic.FadeOut(1f);
            }

            // Only a scene-change request is queued here; the stage itself is loaded later through
            // HandleLoadStage.
            Messenger.Instance.QueueMessage(new PrepareSceneChangeMessage()
            {
                stageID = stage.Id,
                state = SceneChangeState.PlayStage,
            });
        }

        return true;
    }

    private bool HandlePlaySpecialStage(BaseMessage msg)
    {
        var m = msg as PlaySpecialStageMessage;

        var stage = SpecialStage.Get(m.stageId);

        // Special stages have no world check; a false Status shows the cool-down text, and no
        // retry is attached when stamina runs out.
        if (!stage.Status)
        {
            Messenger.Instance.QueueMessage(new ShowInfoMessage() { message = Localization.Get("info.cool_down.message"), });
        }
        else if (SaveGame.stamina <= 0)
        {
            Messenger.Instance.QueueMessage(NotEnoughStaminaMessage.Instance);
        }
        else
        {
            Messenger.Instance.QueueMessage(new PrepareSceneChangeMessage()
            {
                stageID = stage.Id,
                state = SceneChangeState.PlayStage,
            });
        }

        return true;
    }

    private bool HandleUpgradeStage(BaseMessage msg)
    {
        var m = msg as UpgradeStageMessage;
        var stage = Stage.Get(m.stageId);

        // Upgrading needs only the world unlocked and has no stamina check.
        if (!stage.World.Status)
        {
            Messenger.Instance.QueueMessage(new ShowInfoMessage() { message = Localization.Get("info.not_yet_unlocked.message"), });
        }
        else
        {
            Messenger.Instance.QueueMessage(new PrepareSceneChangeMessage()
            {
                stageID = stage.Id,
                state = SceneChangeState.UpgradeStage,
            });
        }

        return false;
    }

    private void LoadStageToPlay(string stageId)
    {
        // Regular stages are looked up first, and the cast lets a missing regular stage fall
        // through to the special stage table.
        var iStage = (IStage)Stage.Get(stageId) ?? SpecialStage.Get(stageId);

        var gameMode = iStage.GameMode;

        // Destroy the active game mode if it's still playing
        if (this.ActiveGameMode != null && this.ActiveGameMode.GameState != GameState.GameOver)
        {
            this.ActiveGameMode.EndGame();
        }

        StartGame(gameMode, iStage);

        // Music plays only when the stage has a world.
        if (iStage.World != null)
            AudioController.PlayMusic(iStage.World.BGM);
    }

    private void LoadStageToUpgrade(string stageId)
    {
        IStage stage = Stage.Get(stageId);

        if (stage.Bundle != null)
        {
            // The stage's bundle is loaded from persistent data before the setup messages are
            // sent.
            string path = Storage.BuildPath(Application.persistentDataPath, stage.Bundle);
            ResourceManager.LoadAssetsFromBundle(path, typeof(Sprite), typeof(GameObject));
        }

        var setBackground = SetBackgroundMessage.Obtain();
        setBackground.world = stage.World;
        Messenger.Instance.TriggerMessage(setBackground);

        var setTVContent = SetTVContentMessage.Obtain();
        // The TV content is cleared rather than set to a stage.
        setTVContent.stage = null;
        Messenger.Instance.TriggerMessage(setTVContent);

        var stages = stage.World.GetStages();
        // The world's last stage supplies the order template for both the serving table and the
        // upgrade button, so the world must have at least one stage.
        var lastStage = stages[stages.Count - 1];
        var setServingTable = SetServingTableMessage.Obtain();
        setServingTable.orderTemplate = lastStage.OrderTemplate;
        setServingTable.activeContainer = false;
        Messenger.Instance.TriggerMessage(setServingTable);

        var setUpgradeButton = SetUpgradeButtonMessage.Obtain();
        setUpgradeButton.world = stage.World;
        setUpgradeButton.orderTemplate = lastStage.OrderTemplate;
        Messenger.Instance.TriggerMessage(setUpgradeButton);

        // The upgrade UI is queued with a 0.1 delay, after the setup messages have been triggered.
        Messenger.Instance.QueueMessage(new ShowInGameUIMessage()
        {
            uiType = ShowInGameUIMessage.InGameUIType.UpgradeMode,
            stageId = stageId,
        }, 0.1f);

        NamedGameObject blocker = NamedGameObject.Get("blocker");
        if (blocker != null)
        {
            blocker.gameObject.SetActive(false);
        }

        UIEvent.FinishLoading();

        // Menu music starts at a random offset into the clip; while m_menuBGMLength is still 0 the
        // range is 0 to 0, so it starts at the beginning.
        AudioController.PlayMusic(this.menuBGM, 1, 0, UnityEngine.Random.Range(0, this.m_menuBGMLength));
    }

    private bool HandleLoadStage(BaseMessage msg)
    {
        var m = msg as LoadStageMessage;
        var iStage = Stage.Get(m.stageId);

        // Only PlayStage and UpgradeStage load anything; any other state does nothing and the
        // message still returns true.
        switch (m.state)
        {
            case SceneChangeState.PlayStage:
                {
                    this.LoadStageToPlay(m.stageId);
                }
                break;

            case SceneChangeState.UpgradeStage:
                {
                    this.LoadStageToUpgrade(m.stageId);
                }
                break;
        }

        return true;
    }

    private void RefreshInGameData(int sceneIdx)
    {
        // On the first menu visit the clip length is read from the first sub-item and the music
        // plays from the start; later visits start at a random point.
        if (sceneIdx == this.menuSceneIndex)
        {
            if (this.m_menuBGMLength > 0)
            {
                AudioController.PlayMusic(this.menuBGM, 1, 0, UnityEngine.Random.Range(0, this.m_menuBGMLength));
            }
            else
            {
                var item = AudioController.GetAudioItem(this.menuBGM);
                this.m_menuBGMLength = item.subItems[0].Clip.length;
                AudioController.PlayMusic(this.menuBGM);
            }
        }

        // Every scene change clears these in-game HUD keys, so timer, goal and combo values from
        // the last stage are gone.
        UIContext.Remove("game_timer");
        UIContext.Remove("game_timer_normalized");
        UIContext.Remove("game_goal_progress");
        UIContext.Remove("game_goal_0");
        UIContext.Remove("game_goal_1");
        UIContext.Remove("game_goal_2");
        UIContext.Remove("game_goal_0_value");
        UIContext.Remove("game_goal_1_value");
        UIContext.Remove("game_goal_2_value");
        UIContext.Remove("stage_name");
        UIContext.Remove("current_combo");
    }

    protected override void Init()
    {
        // The core_data text assets load first, then localization from the stored language or the
        // controller's default, then the save (converted before loading), then the data tables.
        string bundle = Storage.BuildPath(Application.persistentDataPath, "core_data");
        ResourceManager.LoadAssetsFromBundle(bundle, typeof(TextAsset));

        Localization.Init(PlayerPrefs.GetString("Localization", LocalizationController.GetDefaultLanguage()));

        SaveGame.Convert();
        SaveGame.Load();

        World.Init();
        Stage.Init();
        Customer.Init();

        Spawn.Init();

        Ingredient.Init();
        OrderTemplate.Init();

        RecipeBook.Init();
        PhotoBook.Init();

        DummyCollectionBook.Init();
        CrossPromotion.Init();
        SpecialStage.Init();
        SpecialStageResult.Init();
        IapItem.Init();
        VIP.Init();
        Rewards.Init();

        IAPManager.CacheLocalizedPrice();

        this.onGameUpdate += UpdateStamina;
        this.onSceneChanged += RefreshInGameData;

        AnnouncementBroker.Init(this);

        Messenger.Instance.Subscribe<PlayStageMessage>(HandlePlayStage);
        Messenger.Instance.Subscribe<PlaySpecialStageMessage>(HandlePlaySpecialStage);
        Messenger.Instance.Subscribe<UpgradeStageMessage>(HandleUpgradeStage);
        Messenger.Instance.Subscribe<LoadStageMessage>(HandleLoadStage);

        AnalyticsManager.Init();
        // CheckLastPlay runs after the data is loaded and before the initialized flag is set.
        this.CheckLastPlay();

        m_isInitialized = true;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // Messenger.Instance may be null at teardown, and then the unsubscribes are skipped.
        if (Messenger.Instance != null)
        {
            Messenger.Instance.Unsubscribe<PlayStageMessage>(HandlePlayStage);
            Messenger.Instance.Unsubscribe<PlaySpecialStageMessage>(HandlePlaySpecialStage);
            Messenger.Instance.Unsubscribe<UpgradeStageMessage>(HandleUpgradeStage);
            Messenger.Instance.Unsubscribe<LoadStageMessage>(HandleLoadStage);
        }
    }

    #endregion /Initialization

    // Data
    #region Data
    private void RecordLastPlay()
    {
        ObscuredPrefs.SetDouble("last_play", TimeUtil.CurrentUnix);
    }

    private void CheckLastPlay()
    {
        // A missing value defaults to now, so a first launch gives a zero gap and no gift.
        double lastPlay = ObscuredPrefs.GetDouble("last_play", TimeUtil.CurrentUnix);
        double diff = TimeUtil.CurrentUnix - lastPlay;

        // Check if more than 6 days
        if (diff > 6*86400)
        {
            // The gift hooks both main menu and world map opening, so whichever opens first grants
            // it.
            UIEvent.OpenMainMenuE += GiveComebackGift;
            UIEvent.OpenWorldMapE += GiveComebackGift;
        }
    }

    private void GiveComebackGift()
    {
        // Both hooks are removed first so the gift is granted at most once per launch.
        UIEvent.OpenMainMenuE -= GiveComebackGift;
        UIEvent.OpenWorldMapE -= GiveComebackGift;

        double lastPlay = ObscuredPrefs.GetDouble("last_play", TimeUtil.CurrentUnix);
        double diff = TimeUtil.CurrentUnix - lastPlay;

        // One gold per started six-day span, capped at 30; for example a 10-day gap is 864000 s /
        // 518400 s = 1.67, rounded up to 2.
        int week = Mathf.CeilToInt((float)diff / (86400 * 6));
        int amount = Mathf.Min(week, 30);

        SaveGame.gold += amount;

        string message = string.Format(Localization.Get("ui.label.WelcomeBack"), amount);
        Messenger.Instance.QueueMessage(new ShowInfoMessage { message = message }, 0);
    }

    private void OnApplicationPause(bool isPause)
    {
        // Only game modes with AutoPause set are paused when the app is suspended.
        if (isPause && this.ActiveGameMode != null && this.ActiveGameMode.AutoPause)
        {
            this.ActiveGameMode.PauseGame();
        }

        if (isPause)
        {
            // The timestamp is saved on pause as well as on quit, so a suspended app still records
            // its last play.
            this.RecordLastPlay();
        }
    }

    protected override void OnApplicationQuit()
    {
        base.OnApplicationQuit();
        RecordLastPlay();
    }

    public override void ResetData()
	{
        // Clears both prefs stores, then resets SaveGame.
        ObscuredPrefs.DeleteAll();
        PlayerPrefs.DeleteAll();
        SaveGame.Reset();
	}
    #endregion


}
