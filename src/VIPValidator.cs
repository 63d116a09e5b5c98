/// <summary>
/// Claimable once a day while the VIP subscription with the given product id is active.
/// </summary>
public class VIPValidator : DailyValidator
{
    private readonly string m_pid;

    public VIPValidator(string pid)
    {
        m_pid = pid;
    }

    protected override bool IsConditionMet
    {
        get
        {
            VIP[] vips = VIP.GetAll();
            for (int i = 0; i < vips.Length; i++)
            {
                if (vips[i].Pid.Equals(m_pid))
                {
                    return vips[i].IsSubscribed;
                }
            }
            return false;
        }
    }
}
