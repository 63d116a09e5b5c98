/*
 * Runs a timed revive prompt after a ShowRevivePromptMessage: the player can revive for gold,
 * revive by watching a rewarded video, or let the countdown run out. The OnActivated and
 * OnDeactivated hooks start and stop an unscaled timer, and its completion takes the same skip
 * path as the back button. Too little gold stops the timer until the IAP window closes. Starting a
 * video detaches the completion handler, so the prompt then waits for the continue button. A
 * revive sends ResumeGameMessage then ConfirmReviveMessage, and a skip sends SkipReviveMessage.
 */
using UnityEngine;
using UnityEngine.UI;
using Mercury.Event;
using Mercury.Helper;
using System;

public class ReviveUI : UIDialogWindow
{
    private const int REVIVE_COST = 15;

    private bool countdownEnabled = false;
    private bool isWatchingVideo = false;

    public Image HeartImage;
    public float displayTime = 5f;

    public GameObject reviveByGoldButton;
    public GameObject reviveByAdsButton;
    public GameObject continueButton;

    private Timer timer;

    #region MonoBehaviour Functions

    public override void OnAwake()
    {
        base.OnAwake();

        isWatchingVideo = false;
        // The float displayTime is passed by value here, so later inspector changes don't alter
        // this timer's length.
        timer = new Timer(displayTime, false, Timer.UpdateType.Unscaled);
    }

    private void OnEnable()
    {
        Messenger.Instance.Subscribe<ShowRevivePromptMessage>(OnMessageReceived);

        OnActivated = StartCountdown;
        OnDeactivated = DisableCountdown;
    }

    private void OnDisable()
    {
        Mercury.Event.Messenger msg = Mercury.Event.Messenger.Instance;
        if (msg != null) msg.Unsubscribe<ShowRevivePromptMessage>(OnMessageReceived);

        // Clears the hooks so a disabled window no longer reacts to activation.
        OnDeactivated = null;
        OnActivated = null;
    }

    #endregion MonoBehaviour Functions

    #region Public functions

    public override void Activate()
    {
        base.Activate();

        // Cleared on each activation so a video from an earlier prompt can't block this timeout.
        isWatchingVideo = false;

        reviveByGoldButton.SetActive(true);
        // The ads button appears only if a rewarded video is already ready when the prompt opens.
        reviveByAdsButton.SetActive(AdsManager.IsRewardedVideoReady());
        continueButton.SetActive(false);
    }

    protected override void HandleBackButton()
    {
        // The skip message is sent before the window closes.
        Messenger.Instance.TriggerMessage(new SkipReviveMessage());
        Deactivate();
    }

    #endregion Public functions

    #region Private functions

    private void DisableCountdown(BaseUIItem UI)
    {
        countdownEnabled = false;
        timer.Stop();
    }

    private void Update()
    {
        // With NormalizedTime at 0.25, the heart stays three quarters full.
        HeartImage.fillAmount = 1f - timer.NormalizedTime;
    }

    private void StartCountdown(BaseUIItem UI)
    {
        Debug.Log("Activate countdown");

        countdownEnabled = true;

        timer.Reset();
        // Paired with the removals in WaitCoroutine and ReviveWithAds.
        timer.onComplete += WaitCoroutine;
        timer.Start();
    }

    private void ContinueCountdown()
    {
        // Unsubscribes itself, so later IAP window closes don't restart this timer.
        IAPWindowView.onIAPWindowClosed -= ContinueCountdown;
        // Start without Reset, unlike StartCountdown.
        timer.Start();
    }

    private void WaitCoroutine()
    {
        // Detaches first, so this completion runs the skip path once.
        timer.onComplete -= WaitCoroutine;

        // A countdown already disabled by deactivation, or one with a video in progress, does
        // nothing here.
        if(countdownEnabled && !isWatchingVideo)
        {
            HandleBackButton();
            countdownEnabled = false;
        }
    }

    #endregion Private functions

    #region Callback Actions

    public void Close()
    {
        HandleBackButton();
    }

    public void ReviveWithGold()
    {
        // With a cost of 15, a balance of 20 leaves 5.
        if (SaveGame.gold >= REVIVE_COST)
        {
            SaveGame.gold -= REVIVE_COST;
            TriggerReviveMessage();
            this.Deactivate();
            AnalyticsManager.SendGoldUsage(Analytics.GoldSpendingSource.GOLD_REVIVE, REVIVE_COST);
        }
        else
        {
            // The prompt waits while the gold offer is shown, and ContinueCountdown starts the
            // timer again when the IAP window closes.
            timer.Stop();
            IAPWindowView.onIAPWindowClosed += ContinueCountdown;
            AnnouncementBroker.ShowOffer(IapItem.IAPItemType.GOLD);
        }
    }

    public void ReviveWithAds()
    {
        SendVideoAnalytics(Analytics.VideoState.AD_REQUESTED);

        if (AdsManager.IsRewardedVideoReady())
        {
            AdsManager.onRewardedVideoCompleted += AdsManager_OnVideoCompleteE;

            isWatchingVideo = true;
            // Once the handler is removed and the timer stopped, this prompt no longer times out,
            // and progress depends on the video completion callback.
            timer.onComplete -= WaitCoroutine;
            timer.Stop();

            AdsManager.ShowVideoAds(true);
            SendVideoAnalytics(Analytics.VideoState.adsView);
        }
        else
        {
            UIEvent.OpenPopUp(Localization.Get("ui.error"), Localization.Get("ui.no_video_available"),true);
        }
    }

    private void SendVideoAnalytics(Analytics.VideoState state)
    {
        AnalyticsManager.SendVideoAds(Analytics.VideoSource.revive, state, Analytics.VideoType.incentiveAds, null);
    }

    private void AdsManager_OnVideoCompleteE()
    {
        AdsManager.onRewardedVideoCompleted -= AdsManager_OnVideoCompleteE;
        SendVideoAnalytics(Analytics.VideoState.AD_WATCHED);
        // After the video only the continue button remains, and ContinueGame sends the revive
        // messages.
        reviveByGoldButton.SetActive(false);
        reviveByAdsButton.SetActive(false);
        continueButton.SetActive(true);
    }

    public void ContinueGame()
    {
        TriggerReviveMessage();
        Deactivate();
    }

    void TriggerReviveMessage()
    {
		// Resume is sent before confirm.
		Mercury.Event.Messenger.Instance.TriggerMessage(new ResumeGameMessage());
		Mercury.Event.Messenger.Instance.TriggerMessage(new ConfirmReviveMessage());
	}

    #endregion Callback Actions
}
