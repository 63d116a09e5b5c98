/*
 * Holds a friend's id, display name and photo URL, all fixed at construction. PlayerPicture is the
 * only property other code can set.
 */
using UnityEngine;

public class GameFriend : IPlayerModel {

    public GameFriend(string id, string playerName, string photoURL)
    {
        this.ID = id;
        this.PlayerName = playerName;
        this.PhotoURL = photoURL;
    }

    public string ID { get; private set; }

    /// <summary>
    /// No code in this class assigns Score, so it stays at the default of 0.
    /// </summary>
    public int Score { get; private set; }

    public string PlayerName { get; private set; }
    public string PhotoURL { get; private set; }
    public Sprite PlayerPicture {
        get;
        set;
    }
}
