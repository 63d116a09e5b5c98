using System;

public static class ConnectionCheck
{
    public static bool IsConnectionAvailable() { throw new NotImplementedException(); }
}
