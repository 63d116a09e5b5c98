/*
 * Row for a friend's help request. Claiming sends a help gift to the requester, deletes the
 * request only if the send succeeded, then raises OnClaimed and shows a success or failure popup.
 * The row uses its own RequestedGift, set by the overload below, instead of the base ReceivedGift
 * model.
 */
using System;
using Mercury.Social;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

public class HelpRequest : GiftItem {
    RequestedGift requestModel;

    /// <summary>
    /// This overload takes a RequestedGift, so the base model stays unset. LoadPicture must read
    /// requestModel for that reason.
    /// </summary>
    public void SetData(RequestedGift requestedModel) {
        this.requestModel = requestedModel;

        playerName.text = requestedModel.requesterName;
        LoadPicture();
    }

    protected override void LoadPicture() {
        IProfile friend = SocialFeature.GetFriend(requestModel.requesterId);

        if(friend != null) {
            ImageDownloader.DownloadImage(playerPicture, friend.PhotoUrl, true);
        } else {
            SocialFeature.FetchFriends(null, true);
        }
    }

    public override void Claim() {
        ClaimGift(null).Subscribe((obj) => {
            NotificationCenter.UpdateNotification(NotificationCenter.NotificationType.HelpRequest);
        });
    }

    /// <summary>
    /// Shows a wait popup without dismissal, then sends the gift for requestModel.objectId to
    /// requesterId. Both branches emit once and complete.
    /// </summary>
    public override IObservable<Unit> ClaimGift(CustomEventQueue.EventParam e) {
        return Observable.Create<Unit>(observer => {
            UIEvent.OpenPopUp(Localization.Get("ui.please_wait"), Localization.Get("ui.sending_help"), false);
            SocialFeature.SendGift(
                Localization.Get("ui.send_help.title"),
                Localization.Get("ui.send_help.message"),
                requestModel.objectId,
                (sendStatus, sendMsg) => {
                    // On a successful send, the outcome is reported as success whatever the delete
                    // status is. A failed send skips the delete entirely.
                    if (sendStatus) {
                        SocialFeature.DeleteRequest(requestModel, (deleteStatus, delMsg) => {
                            Debug.LogError(delMsg);
                            ProcessResult(true);
                            observer.OnNext(Unit.Default);
                            observer.OnCompleted();
                        });
                    } else {
                        Debug.LogError(sendMsg);
                        ProcessResult(false);
                        observer.OnNext(Unit.Default);
                        observer.OnCompleted();
                    }
                }, requestModel.requesterId);
            return UniRx.Disposable.Empty;
        });
    }

    /// <summary>
    /// OnClaimed fires only on success, so failed rows stay in place for a retry.
    /// </summary>
    private void ProcessResult(bool result) {
        if (result) {
            if(OnClaimed != null) {
                OnClaimed(this);
            }
            UIEvent.OpenPopUp(Localization.Get("ui.success"), Localization.Get("ui.help_send_success"));
        } else {
            UIEvent.OpenPopUp(Localization.Get("ui.fail"), Localization.Get("ui.help_send_fail"));
        }
    }
}
