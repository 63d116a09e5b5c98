/*
 * Plays a stage where customers must be served without too many walking out. Each
 * CustomerLeaveMessage counts a fail, and reaching maxFail fails loses at once, while each
 * CustomerPayMessage counts a served customer. When spawning ends and no customer remains, the
 * game is won only if the served count reaches the stage Goal. A revive clears the fails and
 * credits maxFail served customers.
 */
using System.Collections.Generic;
using Mercury;
using Mercury.Event;
using UnityEngine;

// ReSharper disable CheckNamespace

public class PerfectGameMode : JFCGameMode
{

    /*============================================================================

		Variant Fields

	============================================================================*/

    #region Variant Fields

    public int maxFail;

    private int m_highestGoal;

    private int m_servedCustomer;
    private int m_customerToServe;

    private int m_failCount;

    #endregion

    /*============================================================================

		Variant Property

	============================================================================*/

    #region Variant Property

    protected override float GoalRatio
    {
        // Example: money 150 with a Star3 of 300 gives 0.5; money above Star3 clamps to 1.
        get { return Mathf.Clamp01(_Money/((float) m_highestGoal)); }
    }

    #endregion

    /*============================================================================

		Variant Protected Methods

	============================================================================*/

    #region Variant Protected Methods

    protected override bool CheckLoseCondition()
    {

        // Checked before the win condition each frame, so reaching maxFail ends play even while
        // customers remain. A loss here can be revived when isRevivable is set.
        if (m_failCount >= maxFail)
        {
            WinState = WinState.Lose;
            return true;
        }

        return false;
    }

    protected override bool CheckWinCondition()
    {
        if (CompletionRatio >= 1f || !m_customerManager.HasMoreCustomer)
        {
            // Waits until the customer list is empty. Setting m_hasRevived makes a shortfall here
            // end the game without a revive prompt.
            if (CustomerBehavior.customerList.Count == 0)
            {
                m_hasRevived = true;
                if (m_servedCustomer < m_customerToServe)
                {
                    WinState = WinState.Lose;
                }
                else
                {
                    WinState = WinState.Win;
                }

                return true;
            }
        }
        return false;
    }

    #region Extra Event Handling

    private bool HandleServedCustomer(BaseMessage msg)
    {
        ++m_servedCustomer;
        return false;
    }

    private bool HandleLeftCustomer(BaseMessage msg)
    {
        ++m_failCount;
        return false;
    }


    #endregion

    protected override void PopulateData()
    {
        base.PopulateData();

        m_highestGoal = (int) m_currentStage.Star3;
        m_servedCustomer = 0;
        // The stage Goal is read here as the number of customers to serve.
        m_customerToServe = (int) m_currentStage.Goal;

        m_failCount = 0;
    }

    /// <summary>
    /// Adds the served and leave counters on top of the base handlers.
    /// </summary>
    protected override void SubscribeEvents()
    {
        Messenger.Instance.Subscribe<CustomerPayMessage>(HandleServedCustomer);
        Messenger.Instance.Subscribe<CustomerLeaveMessage>(HandleLeftCustomer);

        base.SubscribeEvents();
    }

    protected override void UnsubscribeEvents()
    {
        Messenger.Instance.Unsubscribe<CustomerPayMessage>(HandleServedCustomer);
        Messenger.Instance.Unsubscribe<CustomerLeaveMessage>(HandleLeftCustomer);

        base.UnsubscribeEvents();
    }

    protected override void ConfirmRevive()
    {
        m_failCount = 0;
        // Example: maxFail 3 and 4 served raise the count to 7 toward the Goal. Only time is
        // unfrozen here; the customer manager is not restarted.
        m_servedCustomer += maxFail;

        // Unfreeze
        Mercury.Helper.TimeManager.Remove(m_reviveHandle);

        m_hasRevived = true;
    }

    #endregion
}
