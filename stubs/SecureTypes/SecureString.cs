using System;

public struct SecureString
{
    public static implicit operator SecureString(string value) { throw new NotImplementedException(); }
    public static implicit operator string(SecureString value) { throw new NotImplementedException(); }
}
