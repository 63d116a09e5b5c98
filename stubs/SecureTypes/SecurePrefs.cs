// Stand-in for the secure-types asset's SecurePrefs: strings kept in PlayerPrefs under a hashed key, AES-encrypted.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class SecurePrefs
{
    private const string Secret = "SecurePrefs";

    /// <summary>
    /// A key that was never set, or whose stored value does not decrypt, reads as "" like PlayerPrefs.
    /// </summary>
    public static string GetString(string key)
    {
        string stored = PlayerPrefs.GetString(HashKey(key), string.Empty);
        if (stored.Length == 0)
        {
            return string.Empty;
        }
        try
        {
            using (Aes aes = CreateAes(key))
            {
                byte[] data = Convert.FromBase64String(stored);
                return Encoding.UTF8.GetString(aes.DecryptCbc(data, aes.IV));
            }
        }
        catch (FormatException)
        {
            return string.Empty;
        }
        catch (CryptographicException)
        {
            return string.Empty;
        }
    }

    public static void SetString(string key, string value)
    {
        using (Aes aes = CreateAes(key))
        {
            byte[] data = aes.EncryptCbc(Encoding.UTF8.GetBytes(value ?? string.Empty), aes.IV);
            PlayerPrefs.SetString(HashKey(key), Convert.ToBase64String(data));
        }
    }

    private static string HashKey(string key)
    {
        return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(Secret + ":" + key)));
    }

    private static Aes CreateAes(string key)
    {
        byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(key + ":" + Secret));
        Aes aes = Aes.Create();
        aes.Key = hash;
        aes.IV = MD5.HashData(hash);
        return aes;
    }
}
