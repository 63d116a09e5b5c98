/*
 * A list entry shows one player's name and picture and lets the user mark or unmark that player.
 * It reports each change through the onMarked and onUnmarked callbacks, passing the model that
 * SetData stored. Call SetData before any marking, because the callbacks receive whatever model is
 * held at that moment.
 */
using System;
using UnityEngine.UI;
using Utilities;
using UnityEngine;

public class FriendItem : MonoBehaviour
{
    public System.Action<IPlayerModel> onMarked, onUnmarked;
    public Text playerName;
    public Image playerPicture;
    public Toggle markToggle;
    public bool marked;

    public IPlayerModel model { get; private set; }

    public void SetData(IPlayerModel playerModel)
    {
        model = playerModel;
        playerName.text = playerModel.PlayerName;
        // The picture is filled in by ImageDownloader rather than being read from the model's
        // Sprite.
        ImageDownloader.DownloadImage(playerPicture, playerModel.PhotoURL,true);
    }

    public void Toggle()
    {
        // This only flips the UI toggle; marked and the callbacks change only when MarkingToggle
        // runs.
        markToggle.isOn = !(markToggle.isOn);
    }

    /// <summary>
    /// marked is set before the callback runs, so handlers see the new state; each callback is
    /// skipped when it is null.
    /// </summary>
    public void MarkingToggle(bool toggleValue)
    {
        marked = toggleValue;
        if (toggleValue)
        {  
            if(onMarked != null) onMarked(model);
        }
        else
        {
            if (onUnmarked != null) onUnmarked(model);
        }
        
    }

    public void Mark()
    {
        // The toggle is set first and MarkingToggle is then called directly, so marked and the
        // callbacks follow the new value.
        markToggle.isOn = true;
        MarkingToggle(true);
    }
    public void UnMark()
    {
        markToggle.isOn = false;
        MarkingToggle(false);
    }
}
