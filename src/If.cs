/// <summary>
/// Runs its steps only when its checker's condition holds as it starts; otherwise it ends at once.
/// </summary>
public class If : TutorialGroup
{
    private readonly IConditionChecker m_checker;

    public If(IConditionChecker checker, params AbstractTutorial[] steps) : base(null, false, steps)
    {
        m_checker = checker;
    }

    protected override void _StartTutorial()
    {
        if (m_checker.CheckCondition(this))
        {
            base._StartTutorial();
        }
        else
        {
            EndTutorial();
        }
    }
}
