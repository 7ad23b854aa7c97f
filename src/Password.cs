using System;
using System.Security.Cryptography;
using System.Text;
using EVTELIX.Util;

public static class Password
{
    // A new profile signs in with random bytes of hash length instead of a typed password.
    public static byte[] GeneratePassword()
    {
        var password = new byte[20];
        Crypto.GetRandomBytes(password);
        return password;
    }

    // SHA-1 of the UTF-8 text, the bytes of StringExtensions.HashPassword.
    public static byte[] HashPassword(string password)
    {
        using (var sha1 = SHA1.Create())
        {
            return sha1.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty));
        }
    }

    // The stored login hash: the sent hash followed by the profile id (big-endian), hashed again.
    public static byte[] RehashPassword(byte[] hash, long profileId)
    {
        var data = new byte[hash.Length + 8];
        Array.Copy(hash, data, hash.Length);
        for (var i = 0; i < 8; i++)
        {
            data[hash.Length + i] = (byte) (profileId >> (56 - 8 * i));
        }
        using (var sha1 = SHA1.Create())
        {
            return sha1.ComputeHash(data);
        }
    }
}
