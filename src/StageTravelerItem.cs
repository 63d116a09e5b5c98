/*
 * Holds the player model and photo for one traveler marker as a scoreboard item. It has no name
 * text, and both SetData overloads store only the model.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageTravelerItem : MonoBehaviour, CustomScoreBoard.IScoreBoardItem
{
    [SerializeField]
    public Image photo;

    IPlayerModel playerModel;

    public Image PlayerPhoto { get { return photo; } set { photo = value; } }
    public Text PlayerName { get { return null; } set { } }
    public IPlayerModel PlayerModel { get { return playerModel; } set { playerModel = value; } }

    public void SetData(IPlayerModel playerModel, Vector2 position, string currentStageId)
    {
        this.playerModel = playerModel;
    }

    public void SetData(IPlayerModel playerModel)
    {
        this.playerModel = playerModel;
    }

    public void SetImage(Sprite texture)
    {
        photo.sprite = texture;
    }

    /// <summary>
    /// Needs PlayerModel set first, or this throws.
    /// </summary>
    public void RefreshImage()
    {
        photo.sprite = PlayerModel.PlayerPicture;
    }
}
