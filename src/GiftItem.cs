/*
 * Base for a UI row that shows one gift's sender name and photo. Subclasses supply the claim step
 * as an observable and report success through OnClaimed.
 */
using Mercury.Social;
using Mercury.Util;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

public abstract class GiftItem : MonoBehaviour {
    public Text playerName;
    public Image playerPicture;

    public ReceivedGift model { get; private set; }

    public Action<GiftItem> OnClaimed;

    /// <summary>
    /// Stores the model before LoadPicture, which reads its sender id.
    /// </summary>
    public virtual void SetData(ReceivedGift model) {
        this.model = model;

        playerName.text = model.senderName;
        LoadPicture();
    }

    public abstract void Claim();

    public abstract IObservable<Unit> ClaimGift(CustomEventQueue.EventParam e);

    /// <summary>
    /// If the sender isn't yet among known friends, it starts a friend fetch but doesn't retry the
    /// picture.
    /// </summary>
    protected virtual void LoadPicture() {
        IProfile friend = SocialFeature.GetFriend(model.senderId);

        if (friend != null) {
            ImageDownloader.DownloadImage(playerPicture, friend.PhotoUrl, true);
        } else {
            SocialFeature.FetchFriends(null, true);
        }
    }
}
