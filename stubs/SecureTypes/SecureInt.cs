using System;

public struct SecureInt
{
    public static implicit operator SecureInt(int value) { throw new NotImplementedException(); }
    public static implicit operator int(SecureInt value) { throw new NotImplementedException(); }
}
