public static class BundleVersion
{
    public static int androidVersionCode;
}
