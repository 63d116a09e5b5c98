/*
 * Defines message types for in-app purchases. TriggerIAPPurchaseMessage carries the item to buy
 * and sets autoRelease to false. ShowIapOfferMessage carries an offer's image URL, decline texts,
 * product ids and accept and decline callbacks, and leaves autoRelease at its default.
 */
using System;
using Mercury.Event;
using UnityEngine.UI;

public class TriggerIAPPurchaseMessage : BaseMessage
{
    public IAPItem item;

    public TriggerIAPPurchaseMessage()
    {
        autoRelease = false;
    }
}

public class ShowIapOfferMessage : BaseMessage
{
    public string imgUrl;
    public string declineTitle;
    public string declineMessage;
    public string pidOri;
    public string pidDsc;
    /// <summary>
    /// On acceptance the handler receives the UIDialogWindow, while the decline action takes no
    /// argument.
    /// </summary>
    public Action<UIDialogWindow> acceptCallback;
    public Action declineCallback;

    public ShowIapOfferMessage()
    {
    }
}
