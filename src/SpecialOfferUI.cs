using System;

using Mercury.Event;
using Utilities;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The special offer: its image, the full-price item beside the offered one, Buy and Close. Buy
/// hands this window to the offer's accept callback, which closes it once the purchase succeeds;
/// Close asks first and only a Yes declines the offer and closes it.
/// </summary>
public class SpecialOfferUI : UIDialogWindow
{
    public Image OfferImage;
    public Text OriginalItem;
    public Text OfferedItem;

    /// <summary>
    /// {0} the amount, {1} the tag and {2} the price that the catalogue gives for an item.
    /// </summary>
    public string itemFormat;

    private string m_declineTitle;
    private string m_declineMessage;
    private Action<UIDialogWindow> m_acceptCallback;
    private Action m_declineCallback;

    #region Unity Implementation

    private void OnEnable()
    {
        Messenger.Instance.Subscribe<ShowIapOfferMessage>(HandleMessage);
    }

    private void OnDisable()
    {
        if (Messenger.Instance != null)
        {
            Messenger.Instance.Unsubscribe<ShowIapOfferMessage>(HandleMessage);
        }
    }

    #endregion

    #region Private Methods

    private bool HandleMessage(BaseMessage message)
    {
        OnMessageReceived();

        ShowIapOfferMessage offerMessage = (ShowIapOfferMessage)message;
        ImageDownloader.DownloadImage(OfferImage, offerMessage.imgUrl, true);
        OriginalItem.text = Describe(offerMessage.pidOri);
        OfferedItem.text = Describe(offerMessage.pidDsc);
        m_declineTitle = offerMessage.declineTitle;
        m_declineMessage = offerMessage.declineMessage;
        m_acceptCallback = offerMessage.acceptCallback;
        m_declineCallback = offerMessage.declineCallback;

        return false;
    }

    private string Describe(string pid)
    {
        IapItem item = IapItem.Get(pid);
        return string.Format(itemFormat, item.Amount, item.Tag, item.Price);
    }

    private void Decline()
    {
        m_declineCallback();
        Deactivate();
    }

    #endregion

    #region UIDialogWindow Implementation

    /// <summary>
    /// The back key counts as Close.
    /// </summary>
    protected override void HandleBackButton()
    {
        ClosePressed();
    }

    #endregion

    // Public methods to attach to UI
    public void BuyPressed()
    {
        m_acceptCallback(this);
    }

    public void ClosePressed()
    {
        Messenger.Instance.TriggerMessage(new ShowConfirmationMessage()
        {
            title = m_declineTitle,
            message = m_declineMessage,
            yesCallback = Decline,
        });
    }
}
