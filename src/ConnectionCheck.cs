using System.Net.NetworkInformation;

public static class ConnectionCheck
{
    /// <summary>
    /// Says nothing of whether a given server answers.
    /// </summary>
    public static bool IsConnectionAvailable()
    {
        return NetworkInterface.GetIsNetworkAvailable();
    }
}
