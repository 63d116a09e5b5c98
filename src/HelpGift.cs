/*
 * Gift row for received help. Claiming deletes the gift through SocialFeature. On success it
 * credits the matching World once, saves the gift to HelpGiftLogger, marks it claimed in
 * GiftingManager, raises OnClaimed and shows a popup.
 */
using System;
using Mercury.Social;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

public class HelpGift : GiftItem {

    public override void SetData(ReceivedGift model) {
        base.SetData(model);
        playerName.text = model.senderName;
    }

    /// <summary>
    /// Refreshes the HelpGift notification after the claim observable emits, whether or not the
    /// delete succeeded.
    /// </summary>
    public override void Claim() {
        ClaimGift(null).Subscribe((obj) => {
            NotificationCenter.UpdateNotification(NotificationCenter.NotificationType.HelpGift);
        });
    }

    /// <summary>
    /// The observable emits once and completes inside the delete callback for both outcomes.
    /// ProcessResult runs first, so OnClaimed and the popup come before subscribers hear of it.
    /// </summary>
    public override IObservable<Unit> ClaimGift(CustomEventQueue.EventParam e) {
        return Observable.Create<Unit>(observer => {
            SocialFeature.DeleteGift(model,
                (status, message) => {
                    if (!status) {
                        Debug.LogError(message);
                    }

                    ProcessResult(status);

                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                });

            return UniRx.Disposable.Empty;
        });
    }

    protected override void LoadPicture() {
        IProfile friend = SocialFeature.GetFriend(model.senderId);

        if (friend != null) {
            ImageDownloader.DownloadImage(playerPicture, friend.PhotoUrl, true);
        } else {
            SocialFeature.FetchFriends(null, true);
        }
    }

    private void ProcessResult(bool result) {
        if (result) {
            AddHelp();
            if (OnClaimed != null) {
                OnClaimed(this);
            }
            UIEvent.OpenPopUp(Localization.Get("ui.success"), Localization.Get("ui.help_claim_success"));
        } else {
            UIEvent.OpenPopUp(Localization.Get("ui.fail"), Localization.Get("ui.help_claim_fail"));
        }
    }

    /// <summary>
    /// Returns early if this gift's help id and sender pair is already flagged, so a repeat claim
    /// adds no help. The flag is set only after a World is found for the help id.
    /// </summary>
    private void AddHelp() {
        if (GiftingManager.IsAlreadyHelp(model.objectId, model.senderId)) {
            return;
        }

        World world = World.GetByHelpId(model.objectId);
        if (world != null) {
            world.AddHelp(1);
            Debug.Log(world.Id + " help added");

            HelpGiftLogger.Instance.SaveGiftLog(world.Id, model);
            GiftingManager.LogClaimedHelp(model.objectId, model.senderId);
        }
    }
}
