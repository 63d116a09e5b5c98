/*
 * Runs one play session of the order-serving game. StartGame resolves the stage, builds the
 * customer view, customer manager, action recorder and photographer, and locks input behind a
 * blocker until the loading animation ends. After that, SubscribeEvents wires the message handlers
 * and the per-frame GameLoop. Handlers for putting, clearing and submitting ingredients edit the
 * shared current order and feed the recorder, and customer payments grow the money total that the
 * UI context mirrors. GameLoop asks subclasses for lose and win conditions, then either ends the
 * game or offers one revive, which subclasses complete in ConfirmRevive. EndGame must take its
 * steps in order: screenshot, unsubscribe, tear down, then save progress, rewards and analytics.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Mercury;
using Mercury.Event;
using Mercury.Helper;
using Mercury.StatSystem;
using Mercury.UI;
using UnityEngine;
using Debug = UnityEngine.Debug;

/// <summary>
/// Base for the concrete modes. Subclasses supply GoalRatio, the win and lose checks and
/// ConfirmRevive, and may extend PopulateData and the subscribe methods by calling the base.
/// </summary>
public abstract class JFCGameMode : BaseGameMode
{
    /// <summary>
    /// Layout values copied onto the CustomerViewStatic in PopulateData; changing them after a game
    /// starts has no effect until the next StartGame.
    /// </summary>
    public float min;
    public float max;
    public float xDelta;
    public float yBase;
    public float yDelta;
    public float jumpDelta;
    public float moveDuration;
    public int column;

    /// <summary>
    /// Handed to CustomerManager.SetData together with the stage.
    /// </summary>
    public int poolSize;

    /// <summary>
    /// Passed to the CustomerManager constructor.
    /// </summary>
    public float maxEmptyTime;
    /// <summary>
    /// Completion ratio at which night starts; zero or below disables the night change. It is also
    /// published as night_ratio for the UI.
    /// </summary>
    public float timeToChange;
    public float changeDuration;

    /// <summary>
    /// Seconds between the end of the loading animation and SubscribeEvents; zero or less
    /// subscribes at once.
    /// </summary>
    public float startGameDelay;

    /// <summary>
    /// When true, a loss (but not a win) first offers one revive before the game ends.
    /// </summary>
    public bool isRevivable;

    public string moneySFX;
    public string clearSFX;
    public string winSFX;
    public string loseSFX;

    /// <summary>
    /// Offset passed to every Photographer.Capture call.
    /// </summary>
    public Vector2 screenShotOffset;

    /// <summary>
    /// Delay before each queued collection-book notification after a win.
    /// </summary>
    public float collectionNotificationDelay;

    #region Generic Protected Fields

    protected IStage m_currentStage;
    protected OrderTemplate m_orderTemplate;
    protected Order m_currentOrder;
    protected CustomerView m_customerView;
    protected CustomerManager m_customerManager;
    protected ActionRecorder m_actionRecorder;

    /// <summary>
    /// Time.unscaledTime taken at StartGame, so the play time reported at the end is unaffected by
    /// Time.timeScale.
    /// </summary>
    private float m_startTimeStamp;
    /// <summary>
    /// Guards SubscribeEvents against running twice; cleared by UnsubscribeEvents.
    /// </summary>
    private bool m_eventHasSubscribed;

    /// <summary>
    /// Set once the night message is sent, so night fires only once per game.
    /// </summary>
    private bool m_hasChanged;

    /// <summary>
    /// True after one revive, so a later loss ends the game. PerfectGameMode also sets it to block
    /// a revive.
    /// </summary>
    protected bool m_hasRevived;

    /// <summary>
    /// Keeps GameLoop from queuing the revive prompt again while one is pending.
    /// </summary>
    private bool m_isWaitingForRevive;

    #endregion

    #region Screenshot

    /// <summary>
    /// Created per game in PopulateData and nulled in DepopulateData; hasCaptured limits each game
    /// to one photo.
    /// </summary>
    private Photographer m_photographer;

    #endregion

    #region Generic Private Fields

    /// <summary>
    /// Handle from TimeManager.ForceStop while paused; ResumeGame removes it.
    /// </summary>
    private BaseModifier m_pauseHandle;

    #endregion

    #region Variant Fields

    /// <summary>
    /// Progress toward the star goals, 0 to 1, published each frame as game_goal_progress.
    /// </summary>
    protected abstract float GoalRatio { get; }

    private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_money = 0;

    /// <summary>
    /// Every assignment also stores the value under the money key in UIContext, so the UI follows
    /// both payments and the reset to zero.
    /// </summary>
    protected int _Money
    {
        get { return m_money; }
        set {
            m_money = value;
            UIContext.Store("money", (int) m_money);
        }
    }

    #endregion

    #region Generic Property

    public IStage CurrentStage
    {
        get { return m_currentStage; }
    }

    public CustomerManager CustomerManager
    {
        get { return m_customerManager; }
    }

    #endregion

    #region Variant Property

    #endregion
    /*============================================================================

		Generic Protected Methods

	============================================================================*/

    #region Generic Protected Methods

    private void CheckNightCondition()
    {
        // If night is enabled on this gamemode.
        if (timeToChange > 0f)
        {
            // Check if progress is higher than change time
            if (CompletionRatio >= timeToChange && !m_hasChanged)
            {
                // Trigger night.
                ChangeToNightMessage ntn = ChangeToNightMessage.Obtain();
                ntn.duration = changeDuration;
                Messenger.Instance.QueueMessage(ntn);

                m_hasChanged = true;
                AudioController.Play("sfx_clock");
            }
        }
    }

    /// <summary>
    /// Called every frame from GameLoop and once in StartGame before the loop is hooked. It reads
    /// the customer manager and recorder, so it must not run after DepopulateData.
    /// </summary>
    protected virtual void UpdateContext()
    {
        UIContext.Store("game_timer", m_customerManager.RemainingTime);
        UIContext.Store("game_timer_normalized", CompletionRatio);
        UIContext.Store("game_goal_progress", GoalRatio);
        UIContext.Store("customer_remain", m_customerManager.RemainingCustomer);
        UIContext.Store("aps", m_actionRecorder.APS);
        UIContext.Store("avg_aps", m_actionRecorder.AvgAPS);
        UIContext.Store("avg_ops", m_actionRecorder.AvgOPS);
        UIContext.Store("total_ops", m_actionRecorder.TotalOPS);
    }

    /// <summary>
    /// Hooked to MercuryGame.onGameUpdate by SubscribeEvents and removed by UnsubscribeEvents.
    /// </summary>
    private void GameLoop(float dt)
    {
        // Check Night
        CheckNightCondition();

        // Update Context
        UpdateContext();

        // Check Current State
        if (CheckLoseCondition() || CheckWinCondition())
        {
            // CheckLoseCondition runs first and short-circuits, so a loss found there skips the
            // win check. In both subclasses each check sets WinState before returning true.
            if (WinState == WinState.Win)
            {
                EndGame();
            }
            else
            {
                // Example: with isRevivable true and no revive yet, the first loss prompts and
                // returns. Once ConfirmRevive sets m_hasRevived, the next loss reaches EndGame.
                if (isRevivable && !m_hasRevived)
                {
                    if (!m_isWaitingForRevive)
                    {
                        WaitForRevive();
                    }
                }
                else
                {
                    EndGame();
                }
            }
        }
    }

    #region Event Handling

    /* ==============================

     Messenger Event

     ============================== */

    private bool HandlePauseGame(BaseMessage msg)
    {
        PauseGame();

        return false;
    }

    private bool HandleResumeGame(BaseMessage msg)
    {
        ResumeGame();

        return false;
    }

    // Call from ServingTable
    private bool HandlePutIngredient(BaseMessage msg)
    {
        PutIngredientMessage ing = (PutIngredientMessage) msg;

        // The ingredient's sound plays even when the order rejects it.
        Ingredient item = Ingredient.Get(ing.ingredientId);

        AudioController.Play(item.Audio);

        // Only an accepted ingredient sorts the order, refreshes the receipt shown in the UI and
        // counts as an input action.
        if (m_currentOrder.AddIngredient(item))
        {
            m_currentOrder.Sort();
            UIContext.Store("displayed_receipt", m_currentOrder, true);

            m_actionRecorder.RecordInputOrder();
        }
        // Takes at most one in-play screenshot, with a 50% chance per ingredient and only when at
        // least two customers are queued, after a short random delay of 0.3 to 0.6 seconds; a game
        // that ended in the delay has cleared the photographer and takes none.
        if (!m_photographer.hasCaptured && UnityEngine.Random.value < 0.5f && m_customerManager.CustomerOnQueue >= 2)
        {
            CoroutineManager.WaitAndDo(UnityEngine.Random.Range(0.3f, 0.6f),
                () =>
                {
                    if (m_photographer != null)
                    {
                        m_photographer.Capture(m_customerView.transform, this.screenShotOffset, null);
                    }
                });
        }
        return true;
    }

    // Call from ServingTable
    private bool HandleClearIngredient(BaseMessage msg)
    {
        // Empties the same Order object that the put and submit handlers work on.
        m_currentOrder.Clear();
        UIContext.Store("displayed_receipt", m_currentOrder, true);

        // A null message means the call came from HandleSubmitIngredient after a correct serve, so
        // the clear sound is skipped; the clear is still recorded.
        if (msg != null)
        {
            AudioController.Play(clearSFX);
        }

        m_actionRecorder.RecordClearOrder();

        return true;
    }

    // Call from ServingTable
    private bool HandleSubmitIngredient(BaseMessage msg)
    {
        SubmitOrderMessage sbtOrder = (SubmitOrderMessage) msg;
        CustomerBehavior target = sbtOrder.targetToServe;

        // Validate if the order is compatible
        if (target.IsOrdering && target.Progress < 1f && target.Order != null && target.Order.Compare(m_currentOrder))
        {
            // Reached only when all four checks hold: the customer is ordering, its Progress is
            // below 1, it has an order, and that order compares equal to the one built at the
            // table.
            target.Serve();

            m_actionRecorder.RecordFinishedOrder();
            // Clears the built order for the next customer without playing clearSFX.
            HandleClearIngredient(null);
        }
        else
        {
            // Pass incompatible message to CustomerView
            WrongOrderMessage wrong = WrongOrderMessage.Obtain();
            // On a mismatch the built order is kept, so the player can adjust it and submit again.
            wrong.target = target;

            m_actionRecorder.RecordWrongOrder();
            Messenger.Instance.QueueMessage(wrong);
        }

        return true;
    }

    // Call from CustomerBehavior
    private bool HandleCustomerPay(BaseMessage msg)
    {
        CustomerPayMessage pay = (CustomerPayMessage) msg;

        // Goes through _Money so the UI money value updates.
        _Money += pay.amount;

        AudioController.Play(moneySFX);

        // A running count kept in PlayerPrefs across games. Example: the fifth paid customer
        // stores 5 and reports progress 0.5 to the achievement.
        var totalServedCustomer = PlayerPrefs.GetFloat("TotalServedCustomer", 0);
        Social.ReportProgress("ACHIEVEMENT_ID_SERVED_CUSTOMERS", (++totalServedCustomer) * 0.1f, null);
        PlayerPrefs.SetFloat("TotalServedCustomer", totalServedCustomer);

        return false;
    }

    private bool HandleConfirmRevive(BaseMessage msg)
    {
        ConfirmRevive();

        return false;
    }

    private bool HandleSkipRevive(BaseMessage msg)
    {
        SkipRevive();
        return false;
    }

    private bool HandleQuitGame(BaseMessage msg)
    {
        EndGame();

        return false;
    }

    #endregion

    #endregion

    /*============================================================================

		Variant Protected Methods

	============================================================================*/

    #region Variant Protected Methods

    protected virtual void ExtractParameters(object[] parameter)
    {
        // Cleared first so a stage from a previous game never carries over.
        m_currentStage = null;

        if (parameter != null && parameter.Length > 0)
        {
            if (parameter[0] is IStage)
            {
                m_currentStage = parameter[0] as IStage;
            }
            else if (parameter[0] is string)
            {
                m_currentStage = Stage.Get(parameter[0] as string);
            }
        }

        // Reached when no parameters came, the first is neither an IStage nor a string, or the
        // lookup found nothing; the game then falls back to stage_0.
        if (m_currentStage == null)
        {
            m_currentStage = Stage.Get("stage_0");
        }
    }

    protected abstract bool CheckLoseCondition();

    protected abstract bool CheckWinCondition();

    /// <summary>
    /// Runs after ExtractParameters, which guarantees m_currentStage is set. Subclasses call this
    /// first, then add their own state.
    /// </summary>
    protected virtual void PopulateData()
    {
        // Reset money
        _Money = 0;

        // Loading bundle resource
        if (m_currentStage.Bundle != null)
        {
            // Only when the stage names a bundle, its path is built under
            // Application.persistentDataPath and its sprites and GameObjects are loaded.
            string bundlePath = Mercury.Util.Storage.Storage.BuildPath(Application.persistentDataPath,
                m_currentStage.Bundle);

            Mercury.Util.ResourceManager.LoadAssetsFromBundle(bundlePath, typeof (Sprite), typeof (GameObject));
        }
        
        // Populate Order Template
        this.m_orderTemplate = m_currentStage.OrderTemplate;

        // Populate Order
        m_currentOrder = new Order(m_orderTemplate);

        // Populate Customer View
        GameObject customerViewObject = new GameObject("CustomerView");
        // HideFlags.DontSave keeps the runtime view out of scene saving, and DepopulateData
        // destroys it explicitly.
        customerViewObject.hideFlags = HideFlags.DontSave;
        m_customerView = customerViewObject.AddComponent<CustomerViewStatic>();
        m_customerView.min = min;
        m_customerView.max = max;
        m_customerView.xDelta = xDelta;
        m_customerView.yBase = yBase;
        m_customerView.yDelta = yDelta;
        m_customerView.jumpDelta = this.jumpDelta;
        m_customerView.moveDuration = moveDuration;
        m_customerView.column = column;
        
        // Populate Customer Manager
        m_customerManager = new CustomerManager(m_customerView, m_orderTemplate, maxEmptyTime);
        m_customerManager.SetData(m_currentStage, poolSize);
        m_customerManager.Reset();

        // Populate Action Recorder
        m_actionRecorder = new ActionRecorder();

        // Reset night condition
        m_hasChanged = false;

        // Reset Win State
        WinState = WinState.None;

        // Reset revive state
        m_hasRevived = false;
        // Resetting these lets each StartGame offer a fresh revive.
        m_isWaitingForRevive = false;

        // Setup Screenshot
        int textureWidth = (int) (Screen.height * 0.56338028169014);
        int textureHeight = (int) (Screen.height * 0.40615787749754);
        
        m_photographer = new Photographer(textureWidth, textureHeight);

        // UI Context
        UIContext.Store("night_ratio", this.timeToChange);
        // Star markers at 0.33, 0.67 and 1 on the goal bar, labelled with the stage's star
        // thresholds.
        UIContext.Store("game_goal_0", 0.33f);
        UIContext.Store("game_goal_1", 0.67f);
        UIContext.Store("game_goal_2", 1f);
        UIContext.Store("game_goal_0_value", (int) m_currentStage.Star1);
        UIContext.Store("game_goal_1_value", (int) m_currentStage.Star2);
        UIContext.Store("game_goal_2_value", (int) m_currentStage.Star3);
        UIContext.Store("stage_name", m_currentStage.Name);
        // Reward and first-clear flags start false each game; SaveData overwrites them on a win.
        UIContext.Store("first_clear", false);
        UIContext.Store("gain_star_reward_0", false);
        UIContext.Store("gain_star_reward_1", false);
        UIContext.Store("gain_star_reward_2", false);
        UIContext.Store("gain_vip_star_reward_0", false);
        UIContext.Store("gain_vip_star_reward_1", false);
        UIContext.Store("gain_vip_star_reward_2", false);

        // Start Level
        SetBackgroundMessage bgm = SetBackgroundMessage.Obtain();
        bgm.world = m_currentStage.World;
        // The background message is sent only for stages that belong to a world.
        if (bgm.world != null)
            Messenger.Instance.TriggerMessage(bgm);
        
        // Wall menu
        SetTVContentMessage cnt = SetTVContentMessage.Obtain();
        cnt.stage = m_currentStage;
        Messenger.Instance.TriggerMessage(cnt);

        // Serving Table
        SetServingTableMessage stm = SetServingTableMessage.Obtain();
        stm.orderTemplate = m_orderTemplate;
        stm.activeContainer = true;
        Messenger.Instance.TriggerMessage(stm);

        // During play the upgrade button receives a null world and a null template.
        SetUpgradeButtonMessage sbm = SetUpgradeButtonMessage.Obtain();
        sbm.world = null;
        sbm.orderTemplate = null;

        Messenger.Instance.TriggerMessage(sbm);

        Messenger.Instance.TriggerMessage(new ShowInGameUIMessage
        {
            uiType = ShowInGameUIMessage.InGameUIType.PlayMode,
            stageId = m_currentStage.Id
        });

    }

    /// <summary>
    /// Called from EndGame after UnsubscribeEvents, which still needs the customer manager. It runs
    /// before SaveData, which needs only the stage and the money.
    /// </summary>
    protected virtual void DepopulateData()
    {
        UIContext.Remove("night_ratio");
        UIContext.Remove("displayed_receipt");

        Customer.ClearPool();
        // Destroys the view built in PopulateData and drops the manager, recorder and
        // photographer. CompletionRatio and UpdateContext cannot be used again until the next
        // PopulateData.
        GameObject.Destroy(this.m_customerView.gameObject);
        m_customerManager = null;
        m_actionRecorder = null;
        m_photographer = null;
    }

    /// <summary>
    /// Subscribed in StartGame and removed on its first call, so it runs once per game.
    /// </summary>
    private void FinishLoadingAnimation()
    {
        // Un-subscribe finish animation event
        LoadingUI.ExitLoadingAnimationFinished -= FinishLoadingAnimation;

        // delay starting game for seconds
        if (startGameDelay > 0)
        {
            // If EndGame runs during this delay, SubscribeEvents sees GameOver and subscribes
            // nothing.
            CoroutineManager.WaitAndDo(this.startGameDelay, this.SubscribeEvents);
        }
        else
        {
            this.SubscribeEvents();
        }
    }

    protected virtual void SubscribeEvents()
    {
        // The blocker is hidden even when the guard below returns early, so input is not left
        // blocked.
        NamedGameObject blocker = NamedGameObject.Get("blocker");
        if (blocker != null)
        {
            blocker.gameObject.SetActive(false);
        }

        // Skips if the game already ended or the handlers are already wired.
        if (this.GameState == GameState.GameOver || m_eventHasSubscribed) return;
        m_eventHasSubscribed = true;

        IsPausable = true;

        // Game event
        Messenger.Instance.Subscribe<PauseGameMessage>(HandlePauseGame);
        Messenger.Instance.Subscribe<ResumeGameMessage>(HandleResumeGame);
        Messenger.Instance.Subscribe<PutIngredientMessage>(HandlePutIngredient);
        Messenger.Instance.Subscribe<ClearIngredientMessage>(HandleClearIngredient);
        Messenger.Instance.Subscribe<SubmitOrderMessage>(HandleSubmitIngredient);
        Messenger.Instance.Subscribe<CustomerPayMessage>(HandleCustomerPay);
        Messenger.Instance.Subscribe<ConfirmReviveMessage>(HandleConfirmRevive);
        Messenger.Instance.Subscribe<SkipReviveMessage>(HandleSkipRevive);
        Messenger.Instance.Subscribe<QuitStageMessage>(HandleQuitGame);

        // Removing before adding keeps GameLoop from being registered twice.
        MercuryGame.Instance.onGameUpdate -= this.GameLoop;
        MercuryGame.Instance.onGameUpdate += this.GameLoop;

        // Starting the manager last means customers begin only once the handlers and GameLoop are
        // in place.
        m_customerManager.Start();
    }

    protected virtual void UnsubscribeEvents()
    {
        // Game event
        Messenger.Instance.Unsubscribe<PauseGameMessage>(HandlePauseGame);
        Messenger.Instance.Unsubscribe<ResumeGameMessage>(HandleResumeGame);
        Messenger.Instance.Unsubscribe<PutIngredientMessage>(HandlePutIngredient);
        Messenger.Instance.Unsubscribe<ClearIngredientMessage>(HandleClearIngredient);
        Messenger.Instance.Unsubscribe<SubmitOrderMessage>(HandleSubmitIngredient);
        Messenger.Instance.Unsubscribe<CustomerPayMessage>(HandleCustomerPay);
        Messenger.Instance.Unsubscribe<ConfirmReviveMessage>(HandleConfirmRevive);
        Messenger.Instance.Unsubscribe<SkipReviveMessage>(HandleSkipRevive);
        Messenger.Instance.Unsubscribe<QuitStageMessage>(HandleQuitGame);

        MercuryGame.Instance.onGameUpdate -= this.GameLoop;

        // Stops customers; DepopulateData must not have run yet, since it nulls the manager.
        m_customerManager.Stop();

        m_eventHasSubscribed = false;
    }

    /// <summary>
    /// Called from EndGame after DepopulateData. It relies only on m_currentStage and m_money,
    /// which teardown keeps.
    /// </summary>
    private void SaveData()
    {
        // Stat data
        int totalPlayTime = (int)(Time.unscaledTime - m_startTimeStamp);
        // Money counts toward the analytics total only on a win, though it is added to saved money
        // either way.
        int totalMoney = (this.WinState == WinState.Win ? (int) m_money : 0);

        int starCount = 0;
        int gettingRewardStar = 0;
        // Read before SetStageScore overwrites the score below, so it is true only on the first
        // winning play of the stage.
        bool isNewRecord = SaveGame.GetStageScore(m_currentStage.Id) <= 0 &&
                           this.WinState == WinState.Win;

        // Example: Star1 100, Star2 200, Star3 300 and money 250 give two stars. Stars are counted
        // for analytics even on a loss.
        if (m_money >= m_currentStage.Star3)
        {
            starCount = 3;
        }
        else if (m_money >= m_currentStage.Star2)
        {
            starCount = 2;
        }
        else if (m_money >= m_currentStage.Star1)
        {
            starCount = 1;
        }

        Analytics.EndContition endCondition;
        switch (WinState)
        {
            case WinState.Win:
                endCondition = Analytics.EndContition.END_WIN;
                break;
            case WinState.Lose:
                endCondition = Analytics.EndContition.END_LOSE;
                break;
            // WinState None, as after a quit, reports END_QUIT.
            default:
                endCondition = Analytics.EndContition.END_QUIT;
                break;
        }

        // Auto-save is off while many save fields change, and SaveGame.Save then writes them once
        // below.
        SaveGame.autoSave = false;

        SaveGame.money += m_money;
        if (this.WinState == WinState.Win)
        {
            // Same condition as the stamina charge in StartGame, so the first play of stage_0
            // neither costs nor returns stamina.
            if (!m_currentStage.Id.Equals("stage_0") || m_currentStage.Score > 0)
            {
                SaveGame.AddStamina(1);
            }


            // Save score
            SaveGame.SetStageScore(m_currentStage.Id, m_money);
            m_currentStage.SubmitScore(m_money);


            // Select if reward world or not
            World m_world = m_currentStage.World;
            if (m_world != null)
            {
                var stages = m_world.GetStages();
                // Winning the last stage in the world's stage list completes that world's
                // achievement.
                if (stages[stages.Count - 1].Id == m_currentStage.Id)
                {
                    Social.ReportProgress(m_world.GPGSAchievementId, 100.0, null);
                }
            }

            // Unlock next map data
            if (this.m_currentStage.NextStage != null)
            {
                // The next stage's WorldMapId becomes the latest stage and is submitted to the
                // leaderboard; if that stage is in a different world, that world starts unlocking.
                SaveGame.latestStage = m_currentStage.NextStage.WorldMapId;

                // Submit leaderboard
                SocialAdapter.SumbitWorldScore(m_currentStage.NextStage.WorldMapId);

                World nextWorld = m_currentStage.NextStage.World;

                if (!m_world.Id.Equals(nextWorld.Id))
                {
                    nextWorld.StartUnlock();
                }

                // First clear detect
                UIContext.Store("first_clear", isNewRecord);

            }
            
            // Give star rewards
            IReward[] starRewards;
            // Each star reward's Validity goes to gain_star_reward_i for the UI, and each
            // successful Claim(false) counts toward gettingRewardStar for analytics.
            if (Rewards.StarRewards.TryGetValue(m_currentStage.Id, out starRewards))
            {
                for (int i = 0; i < starRewards.Length; ++i)
                {
                    UIContext.Store("gain_star_reward_" + i, starRewards[i].Validity);
                    if (starRewards[i].Claim(false))
                    {
                        ++gettingRewardStar;
                    }
                }
            }
            
            // Unlock collection
            var stage = this.m_currentStage as Stage;
            // Only Stage instances carry books to unlock; other IStage types skip this step.
            if (stage != null)
            {
                ICollectionBook[] bookToUnlock = stage.BookToUnlock;

                if (bookToUnlock != null && bookToUnlock.Length > 0)
                {
                    for (int i = 0; i < bookToUnlock.Length; ++i)
                    {
                        ICollectionBook collectionBook = bookToUnlock[i];
                        // Books that are already unlocked are skipped, so each book's notification
                        // shows once.
                        if (!collectionBook.IsUnlocked)
                        {
                            collectionBook.Unlock();

                            // Start timer
                            Messenger.Instance.QueueMessage(
                                new ShowCollectionBookEntryMessage { entry = collectionBook }, collectionNotificationDelay);
                        }
                    }
                }
            }
        }

        // The play count grows on every end: win, loss or quit.
        m_currentStage.AddPlayCount(1);
        
        // Save
        SaveGame.autoSave = true;
        SaveGame.Save();

        // Send analytics data

        var world = m_currentStage.World;
        // Stages without a world report as specialStage, matching StartGame.
        string _world = ( world != null ) ? world.Id : "specialStage";
        AnalyticsManager.SendEndPlay(totalPlayTime, starCount, gettingRewardStar, totalMoney, SaveGame.stamina,
            _world, m_currentStage.Id, isNewRecord, endCondition);
    }

    #endregion

    /*============================================================================

		Generic Public Methods

	============================================================================*/

    #region Generic Public Methods

    public override void StartGame(params object[] parameter)
    {
        // Runs only from GameOver, so calling StartGame during a game does nothing.
        if (GameState == GameState.GameOver)
        {
            // Extract Parameter
            ExtractParameters(parameter);

            // Populate game data
            PopulateData();

            // Subscribe event
            LoadingUI.ExitLoadingAnimationFinished += this.FinishLoadingAnimation;

            // Enable blocker
            NamedGameObject blocker = NamedGameObject.Get("blocker");
            // The blocker stays active and pausing stays off until FinishLoadingAnimation leads to
            // SubscribeEvents.
            if (blocker != null)
            {
                blocker.gameObject.SetActive(true);
            }

            // Lock pause until finish loading
            IsPausable = false;

            // Update Context
            UpdateContext();

            // Set State
            GameState = GameState.Run;

            // Fire event
            UIEvent.FinishLoading();

            // Send analytics data
            World world = m_currentStage.World;
            AnalyticsManager.SendStartPlay( world != null ? world.Id : "specialStage", m_currentStage.Id);
            m_startTimeStamp = Time.unscaledTime;

            // Use stamina, except on the first tutorial play
            if (!m_currentStage.Id.Equals("stage_0") || m_currentStage.Score > 0)
            {
                SaveGame.UseStamina(1);
            }

            InvokeOnStart();
        }
    }

    /// <summary>
    /// Pauses only a running game after loading; IsPausable is false from StartGame until
    /// SubscribeEvents.
    /// </summary>
    public override void PauseGame()
    {
        if (IsPausable)
        {
            if (GameState == GameState.Run)
            {
                // The freeze handle is kept so ResumeGame can remove just this stop.
                m_pauseHandle = TimeManager.ForceStop(true);
                GameState = GameState.Pause;
                InvokeOnPause();
            }
        }
    }

    public override void ResumeGame()
    {
        // Resuming anything but a paused game is ignored.
        if (GameState == GameState.Pause)
        {
            TimeManager.Remove(m_pauseHandle);
            GameState = GameState.Run;
            InvokeOnResume();
        }
    }

    /// <summary>
    /// Freeze handle set by WaitForRevive. Each subclass ConfirmRevive removes it; on a skip,
    /// EndGame calls TimeManager.Reset instead.
    /// </summary>
    protected BaseModifier m_reviveHandle;

    /// <summary>
    /// Queues the prompt, marks the wait and freezes time. GameState stays Run until a
    /// ConfirmReviveMessage or SkipReviveMessage is handled.
    /// </summary>
    protected void WaitForRevive()
    {
        Messenger.Instance.QueueMessage(ShowRevivePromptMessage.Instance);

        m_isWaitingForRevive = true;

        m_reviveHandle = TimeManager.ForceStop(true);
    }

    protected abstract void ConfirmRevive();

    protected void SkipRevive()
    {
        m_isWaitingForRevive = false;
        EndGame();
    }

    /// <summary>
    /// Runs once per game: the state flips to GameOver first, so later calls from quit, skip or
    /// GameLoop do nothing.
    /// </summary>
    public override void EndGame()
    {
        if (GameState != GameState.GameOver)
        {
            GameState = GameState.GameOver;
            // Ignore pause / resume
            TimeManager.Reset();

            // Take screenshot

            if (!m_photographer.hasCaptured)
            {
                // With no in-play photo yet, one is taken now and stored when the capture callback
                // runs; otherwise the earlier photo is stored at once.
                m_photographer.Capture(m_customerView.transform, this.screenShotOffset,
                    photo => { UIContext.Store("screen_shot", photo); });
            }
            else
            {
                UIContext.Store("screen_shot", m_photographer.Photo);
            }

            Debug.Log(m_actionRecorder.PrintedResult);

            // Order matters: handlers and the customer manager stop before DepopulateData nulls
            // the objects they use, and SaveData runs after teardown.
            UnsubscribeEvents();

            DepopulateData();

            SaveData();

            AudioController.Stop("sfx_clock");
            AudioController.StopMusic(SingletonMonoBehaviour<AudioController>.Instance.musicCrossFadeTime);

            // Send Stage Finish Message
            FinishedState fCase = FinishedState.NONE;
            switch (WinState)
            {
                // WinState stays None only when the game ends without a win or lose check firing,
                // as on a quit.
                case WinState.None:
                    fCase = FinishedState.QUIT;
                    break;
                case WinState.Win:
                    fCase = FinishedState.CLEAR;
                    AudioController.Play(winSFX);
                    break;
                case WinState.Lose:
                    fCase = FinishedState.FAIL;
                    AudioController.Play(loseSFX);
                    break;
            }

            // _Money still holds the final total here, since teardown does not reset it.
            Messenger.Instance.QueueMessage(new StageFinishedMessage
            {
                stageId = m_currentStage.Id,
                score = this._Money,
                state = fCase
            });

            Social.ReportProgress("ACHIEVEMENT_ID_FIRST_PLAY", 100.0, null);

            InvokeOnEnd();
        }
    }

    #endregion

    /*============================================================================

		Variant Public Methods

	============================================================================*/

    #region Variant Public Methods

    public override string SceneName
    {
        get { return string.Empty; }
    }

    /// <summary>
    /// Valid only between PopulateData and DepopulateData, while the customer manager exists.
    /// </summary>
    public override float CompletionRatio
    {
        get { return m_customerManager.Progress; }
    }

    public override string CompletionString
    {
        get { return string.Empty; }
    }

    #endregion
}
