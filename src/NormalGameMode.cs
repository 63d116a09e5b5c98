/*
 * Plays a timed stage scored by money. The game ends when the customer manager's progress
 * completes, or when the queue empties and no customers are left; it is won only if money reaches
 * the stage Goal. Goal progress is banded by the three star thresholds, and a revive rewinds the
 * customer schedule by reviveAddTime.
 */
using Mercury;
using UnityEngine;

public class NormalGameMode : JFCGameMode
{
    /*============================================================================

		Variant Fields

	============================================================================*/

    #region Variant Fields

    public float reviveAddTime;

    protected int m_highestGoal;

    #endregion

    /*============================================================================

		Variant Property

	============================================================================*/

    #region Variant Property

    protected override float GoalRatio
    {
        // Maps money onto the goal-bar bands. Up to Star1 fills 0 to 0.33, up to Star2 adds up to
        // 0.33 more, and beyond Star2 fills toward 1, with each band clamped to its range.
        get
        {
            if (_Money <= m_currentStage.Star1)
            {
                float progress = _Money / m_currentStage.Star1 * 0.33f;
                return Mathf.Clamp(progress, 0f, 0.33f);
            }

            if (_Money <= m_currentStage.Star2)
            {
                var progress = (_Money - m_currentStage.Star1) / (m_currentStage.Star2 - m_currentStage.Star1) * 0.33f;
                return Mathf.Clamp(0.33f + progress, 0.33f, 0.67f);
            }

                var _progress = (_Money - m_currentStage.Star2) / (m_currentStage.Star3 - m_currentStage.Star2) * 0.33f;
                return Mathf.Clamp(0.67f + _progress, 0.67f, 1f);

        }
    }

    #endregion

    /*============================================================================

		Variant Protected Methods

	============================================================================*/

    #region Variant Protected Methods

    protected override bool CheckLoseCondition()
    {
        // This mode never loses early; a loss comes only from CheckWinCondition when money falls
        // short.
        return false;

    }

    protected override bool CheckWinCondition()
    {
        if (CompletionRatio >= 1f || (m_customerManager.CustomerOnQueue <= 0 && !m_customerManager.HasMoreCustomer))
        {
            // Example: Goal 500 and money 400 at the end give Lose, which GameLoop may turn into a
            // revive prompt.
            if (_Money/m_currentStage.Goal < 1f)
            {
                WinState = WinState.Lose;
            } else
            {
                WinState = WinState.Win;
            }
            return true;
        }
        return false;
    }

    protected override void PopulateData()
    {
        base.PopulateData();

        m_highestGoal = (int) m_currentStage.Star3;
    }

    /// <summary>
    /// Example: a spawn duration of 120 and reviveAddTime 30 give 90 / 120 = 0.75, which is passed
    /// to Reset before the manager restarts. Time then unfreezes, and m_hasRevived blocks a second
    /// revive.
    /// </summary>
    protected override void ConfirmRevive()
    {
        // Increase time
        float newProgress = m_currentStage.Spawn.duration - this.reviveAddTime;
        float completionRatio = newProgress / m_currentStage.Spawn.duration;

        m_customerManager.Reset(completionRatio);
        m_customerManager.Start();

        // Unfreeze
        Mercury.Helper.TimeManager.Remove(m_reviveHandle);

        m_hasRevived = true;
    }

    #endregion
}
