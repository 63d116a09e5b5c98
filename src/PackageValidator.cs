/// <summary>
/// Claimable once the promoted game is installed, as PackageChecker reports it.
/// </summary>
public class PackageValidator : OnceValidator
{
    private readonly string m_bundleId;
    private readonly string m_fbAppId;

    public PackageValidator(string bundleId, string fbAppId)
    {
        m_bundleId = bundleId;
        m_fbAppId = fbAppId;
    }

    protected override bool IsConditionMet
    {
        get { return PackageChecker.isPackageInstalled(m_bundleId, m_fbAppId); }
    }
}
