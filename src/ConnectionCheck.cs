using System.Net.NetworkInformation;

public static class ConnectionCheck
{
    /// <summary>
    /// True while the device has a network interface up other than loopback; it says nothing of
    /// whether a given server answers.
    /// </summary>
    public static bool IsConnectionAvailable()
    {
        return NetworkInterface.GetIsNetworkAvailable();
    }
}
