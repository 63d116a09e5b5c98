/*
 * Runs its steps in order: each step's end starts the next step, and after the last one the group
 * itself ends. Completion is read either from the base state or from a PlayerPrefs value of 1
 * under the save key, which CloseGroup writes.
 */
using UnityEngine;

/// <summary>
/// A group with a save key, once closed, is saved as done and does not start by itself again.
/// </summary>
public class TutorialGroup : AbstractTutorial
{
    private readonly string m_saveKey;
    private readonly bool m_autoStart;
    private readonly AbstractTutorial[] m_steps;
    private int m_current;

    public TutorialGroup(string saveKey, bool autoStart, params AbstractTutorial[] steps)
    {
        m_saveKey = saveKey;
        m_autoStart = autoStart;
        m_steps = steps;
        foreach (AbstractTutorial step in steps)
        {
            step.onEnd += NextStep;
        }
    }

    public override string SaveKey
    {
        get { return m_saveKey; }
    }

    public override bool AutoStart
    {
        get { return m_autoStart; }
    }

    public override bool IsDone
    {
        get { return base.IsDone || (m_saveKey != null && PlayerPrefs.GetInt(m_saveKey, 0) == 1); }
    }

    public void CloseGroup()
    {
        PlayerPrefs.SetInt(m_saveKey, 1);
        Debug.Log("Tutorial " + m_saveKey + " closed");
    }

    protected override void _StartTutorial()
    {
        // Starting at -1 lets NextStep advance to step 0, so a group with no steps ends as soon as
        // it starts.
        m_current = -1;
        NextStep();
    }

    protected override void _EndTutorial()
    {
        // After the last step, m_current equals the step count, so ending the group at that point
        // touches no step.
        if (m_current < m_steps.Length)
        {
            m_steps[m_current].EndTutorial();
        }
    }

    protected virtual void OnStepsEnded()
    {
        EndTutorial();
    }

    private void NextStep()
    {
        // Step ends that arrive while the group is not started are ignored.
        if (!IsStarted)
        {
            return;
        }
        m_current++;
        if (m_current < m_steps.Length)
        {
            m_steps[m_current].StartTutorial(Controller);
        }
        else
        {
            OnStepsEnded();
        }
    }
}
