/// <summary>
/// Runs its steps again and again while its looper's condition holds. The looper is set up as the
/// loop starts, sets its parameter before each pass, moves on after each and is taken down as the
/// loop ends.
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
        Pass();
    }

    private void Pass()
    {
        if (m_looper.CheckLoopCondition())
        {
            m_looper.SetLoopParam();
            base._StartTutorial();
        }
        else
        {
            EndTutorial();
        }
    }
}
