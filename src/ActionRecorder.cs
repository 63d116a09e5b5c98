/*
 * Counts a player's order actions and finished orders from its creation on and turns them into
 * rates. Put, clear and wrong actions each bump their own counter and push a time stamp into a
 * queue. Finished orders only bump their counter and are not counted as actions.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// APS counts the actions of the last second; the averages are over the session.
/// </summary>
public class ActionRecorder
{
    private readonly float m_startTime;
    private readonly Queue<float> m_recentActions = new Queue<float>();
    private int m_inputCount;
    private int m_clearCount;
    private int m_wrongCount;
    private int m_finishedCount;

    public ActionRecorder()
    {
        m_startTime = Time.time;
    }

    private float Elapsed
    {
        // At least one second, so averages taken in the first second do not divide by a tiny time;
        // e.g. 3 actions at 0.4 s give 3.0, not 7.5.
        get { return Mathf.Max(Time.time - m_startTime, 1f); }
    }

    private int ActionCount
    {
        get { return m_inputCount + m_clearCount + m_wrongCount; }
    }

    public float APS
    {
        get
        {
            // Drops stamps one second old or older each time it is read; with actions at 9.2, 9.8
            // and 10.1 and Time.time 10.5, only 9.2 goes, giving 2.
            while (m_recentActions.Count > 0 && m_recentActions.Peek() <= Time.time - 1f)
            {
                m_recentActions.Dequeue();
            }
            return m_recentActions.Count;
        }
    }

    public float AvgAPS
    {
        get { return ActionCount / Elapsed; }
    }

    public float AvgOPS
    {
        get { return m_finishedCount / Elapsed; }
    }

    public int TotalOPS
    {
        get { return m_finishedCount; }
    }

    public string PrintedResult
    {
        get
        {
            return string.Format("Actions: {0} put, {1} clear, {2} wrong; orders: {3}; avg APS {4:0.00}, avg OPS {5:0.00}",
                m_inputCount, m_clearCount, m_wrongCount, m_finishedCount, AvgAPS, AvgOPS);
        }
    }

    private void RecordAction()
    {
        m_recentActions.Enqueue(Time.time);
    }

    public void RecordInputOrder()
    {
        ++m_inputCount;
        RecordAction();
    }

    public void RecordClearOrder()
    {
        ++m_clearCount;
        RecordAction();
    }

    public void RecordWrongOrder()
    {
        ++m_wrongCount;
        RecordAction();
    }

    public void RecordFinishedOrder()
    {
        ++m_finishedCount;
    }
}
