/// <summary>
/// The version of this build of the game, fixed when it is built.
/// </summary>
public static class BundleVersion
{
    public const int androidVersionCode = 1;
}
