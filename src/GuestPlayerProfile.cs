/*
 * A profile with a fixed guest id, name and photo path, scored by the latest stage reached;
 * LoadToImage loads the sprite from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuestPlayerProfile : IPlayerProfile
{
    public string ID { get { return "guest"; } }
    public int Score { get { return SaveGame.latestStage; } }
    public string PlayerName { get { return "Guest"; } }
    public string PhotoURL { get { return "photo_guest"; } }
    public Sprite PlayerPicture { get; set; }

    public void LoadToImage(Image image, string url)
    {
        PlayerPicture = Resources.Load<Sprite>(url);
        image.sprite = PlayerPicture;
    }
}
