/*
 * Binds a special stage to its row and refreshes the row every frame. A stage that is no longer
 * valid hides its whole row. Otherwise the time label shows the remaining time while the stage's
 * Status is true and the remaining cooldown when it is false. The play button sends a
 * PlaySpecialStageMessage carrying the stage id through the Messenger.
 */
using System;
using Mercury.Event;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While the stage's additional validator fails, its action button replaces the play button.
/// </summary>
public class SpecialStageItem : MonoBehaviour
{
    public Text nameLabel;
    public Text timeLabel;
    public Button playButton;
    public Button actionButton;
    public Text actionLabel;

    private SpecialStage m_stage;

    public void SetData(SpecialStage data)
    {
        m_stage = data;
        name = data.Id;
        nameLabel.text = data.Name;
        if (data.AdditionalValidator != null)
        {
            actionLabel.text = data.AdditionalValidator.ActionLabel;
            actionButton.onClick.AddListener(data.AdditionalValidator.PerformRequiredAction);
        }
        playButton.onClick.AddListener(Play);
        // Refreshing right away sets the time label and the button visibility before the first
        // frame draws.
        Refresh();
    }

    private void Update()
    {
        Refresh();
    }

    private void Refresh()
    {
        if (!m_stage.IsValid)
        {
            gameObject.SetActive(false);
            return;
        }

        timeLabel.text = FormatTime(m_stage.Status ? m_stage.RemainingTime : m_stage.RemainingCooldown);
        IStageValidator validator = m_stage.AdditionalValidator;
        bool locked = validator != null && !validator.CheckValidity();
        actionButton.gameObject.SetActive(locked);
        playButton.gameObject.SetActive(!locked);
    }

    private void Play()
    {
        Messenger.Instance.TriggerMessage(new PlaySpecialStageMessage() { stageId = m_stage.Id });
    }

    private static string FormatTime(double seconds)
    {
        // Fractions are dropped and negative values clamp to zero. For example, 90061.7 seconds
        // shows as 1d 01:01:01, 3725 shows as 01:02:05, and -5 shows as 00:00:00.
        TimeSpan time = TimeSpan.FromSeconds(Math.Max(0, Math.Floor(seconds)));
        return time.Days > 0 ? time.ToString(@"d\d\ hh\:mm\:ss") : time.ToString(@"hh\:mm\:ss");
    }
}
