// Stand-in for the secure-types asset's SecureInt: an int kept masked in memory with a key of its own.
using System;

public struct SecureInt
{
    private static readonly Random s_keys = new Random();

    private int m_key;
    private int m_masked;

    public static implicit operator SecureInt(int value)
    {
        SecureInt secure = new SecureInt();
        secure.m_key = s_keys.Next(int.MinValue, int.MaxValue);
        secure.m_masked = value ^ secure.m_key;
        return secure;
    }

    public static implicit operator int(SecureInt value)
    {
        return value.m_masked ^ value.m_key;
    }
}
