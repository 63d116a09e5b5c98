/// <summary>
/// Holds the Android version code as a compile-time constant.
/// </summary>
public static class BundleVersion
{
    public const int androidVersionCode = 1;
}
