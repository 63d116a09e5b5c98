/*
 * Decides which pop-up to show as the player changes scenes or asks to buy currency: a rate-us
 * prompt, a one-time discounted offer, a purchase dialog chosen by spending tier, a vault reward
 * dialog, or pending gift messages. Init builds the single instance, which subscribes to the
 * game's scene-change event and the world-map event. After that, everything runs from those
 * callbacks and from the static ShowOffer. PlayerPrefs flags stop the review prompt and the
 * special offer from returning once answered, and m_currentSceneIdx keeps the previous scene so a
 * return from gameplay to the menu can be recognised.
 */
using UnityEngine;
using System.Collections.Generic;
using Mercury.Event;
using Mercury.Social;

public class AnnouncementBroker
{
    /// <summary>
    /// The only instance, created by Init; until then it is null and ShowOffer does nothing.
    /// </summary>
    static AnnouncementBroker s_instance = null;

    int m_menuSceneIndex;
    int m_mainSceneIndex;
    /// <summary>
    /// Stage id that must have a score above zero before the review prompt can appear.
    /// </summary>
    string m_minStage;
    string m_reviewUsTitle;
    string m_reviewUsMessage;

    // No scene has been left before the first load.
    int m_currentSceneIdx = -1;

    /// <summary>
    /// Dialog handed to AcceptOffer, kept so that a successful purchase can close it; it is cleared
    /// on either purchase outcome.
    /// </summary>
    UIDialogWindow m_offerDialog;

    /// <summary>
    /// Gift-poll state filled by ShowGift: m_giftCount is the number of requests sent,
    /// m_giftCountReceived the number of replies so far, and m_giftAvailable whether any reply held
    /// a non-empty list.
    /// </summary>
    bool m_giftAvailable;
    int m_giftCount;
    int m_giftCountReceived;

    private AnnouncementBroker(JFCGame game)
    {
        this.m_menuSceneIndex = game.menuSceneIndex;
        this.m_mainSceneIndex = game.mainSceneIndex;
        this.m_minStage = game.stageForReview;
        this.m_reviewUsTitle = game.reviewUsTitle;
        this.m_reviewUsMessage = game.reviewUsMessage;
        // Multicast handlers run in the order they were added, so ShowAnnouncement still sees the
        // scene being left in m_currentSceneIdx before UpdateSceneIndex overwrites it with the new
        // one.
        game.onSceneChanged += ShowAnnouncement;
        game.onSceneChanged += UpdateSceneIndex;
        UIEvent.OpenWorldMapE += OnOpenWorldMap;
    }

    public static void Init(JFCGame game)
    {
        // Later calls are ignored, including their game argument.
        if (s_instance == null)
        {
            s_instance = new AnnouncementBroker(game);
        }
    }

    public static void ShowOffer(IapItem.IAPItemType type)
    {
        if (s_instance != null)
        {
            s_instance.ChooseOffer(type);
        }
    }

	#region StarReview

    private bool _IsPastMinStage
    {
        get { return Stage.Get(m_minStage).Score > 0; }
    }

    private bool IsFromInGame(int sceneIdx)
    {
        // True only for a move from the main scene into the menu scene; on the first load
        // m_currentSceneIdx is still -1.
        return m_currentSceneIdx == m_mainSceneIndex && m_menuSceneIndex == sceneIdx;
    }

    private bool IsValidForReview(int sceneIdx)
    {
        return IsFromInGame(sceneIdx) && PlayerPrefs.GetInt("has_reviewed", 0) == 0 && this._IsPastMinStage;
    }

    private void OpenPlayStore()
    {
        // Opens this app's store page through the market URL scheme, then sets the answered flag
        // so the prompt is not queued again.
        string url = "market://details?id=" + Application.bundleIdentifier;
        Application.OpenURL(url);
        HasReviewed();
    }

    private void HasReviewed()
    {
        PlayerPrefs.SetInt("has_reviewed", 1);
    }

    private void ShowReviewUs()
    {
        // Both answers set has_reviewed, so the prompt keeps appearing only until the player
        // responds once.
        ShowReviewUsMessage reviewUsMessage = new ShowReviewUsMessage()
        {
            title = m_reviewUsTitle,
            message = m_reviewUsMessage,
            yesCB = OpenPlayStore,
            noCB = HasReviewed,
        };
        Messenger.Instance.QueueMessage(reviewUsMessage, 1);
    }

	#endregion

	#region SpecialOffer

    private bool IsValidForSpecialOffer()
    {
        // The offer is shown only if it has not been answered yet and the recorded highest
        // spending is below 0.99.
        return PlayerPrefs.GetInt("has_offered", 0) == 0 && IapItem.HighestSpending < 0.99F;
    }

    private void OnPurchaseSuccess(string itemId)
    {
        // Each outcome handler removes both handlers, so only the first result of this purchase is
        // handled here.
        Fentaza.IAP.IAPManager.OnPurchaseSuccess -= OnPurchaseSuccess;
        Fentaza.IAP.IAPManager.OnPurchaseFailed -= OnPurchaseFailed;
        // Only success or an explicit decline sets has_offered.
        PlayerPrefs.SetInt("has_offered", 1);
        if (m_offerDialog != null)
        {
            m_offerDialog.Deactivate();
        }
        m_offerDialog = null;
    }

    private void OnPurchaseFailed(string message)
    {
        Fentaza.IAP.IAPManager.OnPurchaseSuccess -= OnPurchaseSuccess;
        Fentaza.IAP.IAPManager.OnPurchaseFailed -= OnPurchaseFailed;
        // A failed purchase leaves has_offered unset, so the offer can be shown again.
        m_offerDialog = null;
    }

    private void AcceptOffer(UIDialogWindow offerDialog)
    {
        // The handlers are attached before Purchase is called, so the result is caught whenever it
        // is reported.
        Fentaza.IAP.IAPManager.OnPurchaseSuccess += OnPurchaseSuccess;
        Fentaza.IAP.IAPManager.OnPurchaseFailed += OnPurchaseFailed;
        m_offerDialog = offerDialog;
        Fentaza.IAP.IAPManager.Purchase("com.fentaza.jfchain.55gold.alt");
    }

    private void DeclineOffer()
    {
        PlayerPrefs.SetInt("has_offered", 1);
    }

    private void ShowSpecialOffer()
    {
        // Holds both the regular and the discounted product ids along with the accept and decline
        // callbacks, and goes through the messenger queue instead of opening a window directly.
        ShowIapOfferMessage iapOfferMessage = new ShowIapOfferMessage()
        {
            declineTitle = Localization.Get("confirmation.decline.title"),
            declineMessage = Localization.Get("confirmation.decline.message"),
            imgUrl = Localization.Get("confirmation.offer_3000.img"),
            pidOri = "com.fentaza.jfchain.55gold",
            pidDsc = "com.fentaza.jfchain.55gold.alt",
            acceptCallback = AcceptOffer,
            declineCallback = DeclineOffer,
        };
        Mercury.Event.Messenger.Instance.QueueMessage(iapOfferMessage, 1f);
    }

    private void ChooseOffer(IapItem.IAPItemType type)
    {
        switch (type)
        {
            case IapItem.IAPItemType.MONEY:
                UIEvent.OpenIAPDialog(IapItem.IAPItemType.MONEY);
                break;
            // Default shares the gold branch, so every type other than MONEY is treated as gold.
            default:
            case IapItem.IAPItemType.GOLD:
                // The spending tiers pick the item to show. For example, HighestSpending 5.00
                // fails the 0.99 and 4.99 tests and passes 9.99, which gives the third tier's
                // detail dialog; 19.99 or more opens the full gold store. The below-0.99 branch is
                // reached only after has_offered is set.
                if (IsValidForSpecialOffer())
                {
                    ShowSpecialOffer();
                }
                else if (IapItem.HighestSpending < 0.99f)
                {
                    UIEvent.OpenIAPDetailDialog(IapItem.Get("com.fentaza.jfchain.10gold"));
                }
                else if (IapItem.HighestSpending < 4.99f)
                {
                    UIEvent.OpenIAPDetailDialog(IapItem.Get("com.fentaza.jfchain.vip_bronze"));
                }
                else if (IapItem.HighestSpending < 9.99f)
                {
                    UIEvent.OpenIAPDetailDialog(IapItem.Get("com.fentaza.jfchain.vip_silver2"));
                }
                else if (IapItem.HighestSpending < 19.99f)
                {
                    UIEvent.OpenIAPDetailDialog(IapItem.Get("com.fentaza.jfchain.vip_gold"));
                }
                else
                {
                    UIEvent.OpenIAPDialog(IapItem.IAPItemType.GOLD);
                }
                break;
        }
    }

	#endregion

    private void OnGetGift(List<ReceivedGift> obj)
    {
        if (obj != null && obj.Count > 0)
        {
            this.m_giftAvailable = true;
        }

        // Every reply counts, whether or not it had content.
        this.m_giftCountReceived = this.m_giftCountReceived + 1;

        // The window opens once all replies are in and at least one list was non-empty.
        if (m_giftAvailable && m_giftCountReceived >= m_giftCount)
        {
            UIEvent.OpenMessageWindow();
        }
    }

    private void OnGetRequest(List<RequestedGift> obj)
    {
        if (obj != null && obj.Count > 0)
        {
            this.m_giftAvailable = true;
        }
        
        this.m_giftCountReceived = this.m_giftCountReceived + 1;
        
        if (m_giftAvailable && m_giftCountReceived >= m_giftCount)
        {
            UIEvent.OpenMessageWindow();
        }
    }

    private void ShowGift()
    {
        this.m_giftAvailable = false;
        // Counters are reset before any request goes out.
        this.m_giftCount = this.m_giftCountReceived = 0;
        World[] sortedWorlds = World.GetAll();
        for (int i = 0; i < sortedWorlds.Length; i++)
        {
            GiftingManager.GetHelpGifts(sortedWorlds[i].HelpId, OnGetGift);
            GiftingManager.GetHelpRequests(sortedWorlds[i].HelpId, OnGetRequest);
            // Two requests per world plus two life requests, so with 3 worlds m_giftCount ends at
            // 8.
            this.m_giftCount += 2;
        }

        GiftingManager.GetLifeGifts(OnGetGift);
        GiftingManager.GetLifeRequest(OnGetRequest);
        this.m_giftCount += 2;
    }

    private void OnGetNews(WellaRo.IMessageResult messageResult)
    {
        IList<WellaRo.IMessageModel> messages = messageResult.messages;
        // News comes first; gifts are polled only when there are no messages.
        if (messages.Count > 0)
        {
            UIEvent.OpenAnnouncementWindow();
        }
        else
        {
            ShowGift();
        }
    }

    private void ShowAnnouncement(int sceneIdx)
    {
        if (IsValidForReview(sceneIdx))
        {
            ShowReviewUs();
        }
    }

    private void OnOpenWorldMap()
    {
        // When a reward is waiting, the vault opens after a 0.3 second delay; otherwise the
        // handler removes itself, so later world-map openings do nothing here.
        if (NotificationCenter.IsRewardAvailable() > 0)
        {
            Mercury.Helper.CoroutineManager.WaitAndDo(0.3f, UIEvent.OpenVaultDialog);
        }
        else
        {
            UIEvent.OpenWorldMapE -= OnOpenWorldMap;
        }
    }

    private void UpdateSceneIndex(int sceneIdx)
    {
        m_currentSceneIdx = sceneIdx;
    }
}
