using System;

public struct SecureFloat
{
    public static implicit operator SecureFloat(float value) { throw new NotImplementedException(); }
    public static implicit operator float(SecureFloat value) { throw new NotImplementedException(); }
}
