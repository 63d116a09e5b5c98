// Stand-in for the secure-types asset's SecureFloat: a float whose bits are kept masked in memory.
using System;

public struct SecureFloat
{
    private static readonly Random s_keys = new Random();

    private int m_key;
    private int m_masked;

    public static implicit operator SecureFloat(float value)
    {
        SecureFloat secure = new SecureFloat();
        secure.m_key = s_keys.Next(int.MinValue, int.MaxValue);
        secure.m_masked = BitConverter.SingleToInt32Bits(value) ^ secure.m_key;
        return secure;
    }

    public static implicit operator float(SecureFloat value)
    {
        return BitConverter.Int32BitsToSingle(value.m_masked ^ value.m_key);
    }
}
