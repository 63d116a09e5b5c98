// Stand-in for the secure-types asset's SecureString: a string kept masked in memory with a key of its own.
using System;

/// <summary>
/// Each string is XOR-masked with its own random nonzero char key; null round-trips as null.
/// </summary>
public struct SecureString
{
    private static readonly Random s_keys = new Random();

    private char m_key;
    private char[] m_masked;

    public static implicit operator SecureString(string value)
    {
        SecureString secure = new SecureString();
        if (value != null)
        {
            secure.m_key = (char)s_keys.Next(1, char.MaxValue);
            secure.m_masked = Mask(value.ToCharArray(), secure.m_key);
        }
        return secure;
    }

    public static implicit operator string(SecureString value)
    {
        return value.m_masked == null ? null : new string(Mask(value.m_masked, value.m_key));
    }

    private static char[] Mask(char[] chars, char key)
    {
        char[] masked = new char[chars.Length];
        for (int i = 0; i < chars.Length; i++)
        {
            masked[i] = (char)(chars[i] ^ key);
        }
        return masked;
    }
}
