/// <summary>
/// Runs its steps again while its looper's condition holds.
/// </summary>
public class Loop : TutorialGroup
{
    private readonly ILooper m_looper;

    public Loop(ILooper looper, params AbstractTutorial[] steps) : base(null, false, steps)
    {
        m_looper = looper;
    }

    protected override void _StartTutorial()
    {
        // The looper is initialised before the first check. Each pass then calls SetLoopParam and
        // runs the steps, and Next runs once they end. DeInit follows at the end.
        m_looper.Init(this);
        Pass();
    }

    protected override void _EndTutorial()
    {
        base._EndTutorial();
        m_looper.DeInit();
    }

    protected override void OnStepsEnded()
    {
        m_looper.Next();
        // Checks the condition again after every pass, so ending it ends the group.
        Pass();
    }

    private void Pass()
    {
        if (m_looper.CheckLoopCondition())
        {
            m_looper.SetLoopParam();
            // Runs the group's steps for this pass.
            base._StartTutorial();
        }
        else
        {
            EndTutorial();
        }
    }
}
