/// <summary>
/// Looks the stage up among normal, then special stages.
/// </summary>
public class StarValidator : OnceValidator
{
    private readonly string m_stageId;
    private readonly int m_stars;

    public StarValidator(string stageId, double stars)
    {
        m_stageId = stageId;
        // The star count is truncated toward zero, so a requirement of 2.9 stars is met at 2.
        m_stars = (int) stars;
    }

    protected override bool IsConditionMet
    {
        get
        {
            IStage stage = Stage.Get(m_stageId);
            if (stage == null)
            {
                stage = SpecialStage.Get(m_stageId);
            }
            // A stage found in neither list never meets the condition.
            return stage != null && stage.TotalStar >= m_stars;
        }
    }
}
