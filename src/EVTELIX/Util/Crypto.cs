/*
 * Static cryptographic helpers. They cover an MD5 hex digest, random bytes, RSA encryption with
 * PKCS#1 v1.5 padding and PBKDF2 key derivation. There is also a byte-range comparison and an RC4
 * keystream cipher with a configurable number of dropped bytes. Every method except GetRandomBytes
 * keeps no state between calls. The shared RandomNumberGenerator is created once for the class.
 */
using System.Security.Cryptography;
using System.Text;

namespace EVTELIX.Util
{
    public static class Crypto
    {
        private static readonly RandomNumberGenerator random = RandomNumberGenerator.Create();

        // Lower-case hex MD5 of the UTF-8 text.
        public static string MD5(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                var sb = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                {
                    // "x2" gives two lower-case hex digits per byte, so a 16-byte MD5 hash becomes
                    // 32 characters.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        public static void GetRandomBytes(byte[] buffer)
        {
            // Fills the whole buffer in place; the caller picks the length by sizing the buffer.
            random.GetBytes(buffer);
        }

        public static byte[] EncryptWithPublicKey(byte[] data, RSA publicKey)
        {
            return publicKey.Encrypt(data, RSAEncryptionPadding.Pkcs1);
        }

        // PBKDF2 (HMAC-SHA1) of the client nonce salted with the server MAC.
        public static byte[] DeriveSecret(byte[] nonce, byte[] salt, int iterations, int length)
        {
            // The length argument is the number of output bytes; iterations must be positive.
            return Rfc2898DeriveBytes.Pbkdf2(nonce, salt, iterations, HashAlgorithmName.SHA1, length);
        }

        // Compares in constant time.
        public static bool SignatureEqual(byte[] a, int aOffset, byte[] b, int bOffset, int length)
        {
            // Returns false when either range runs past the end of its array, rather than
            // throwing.
            if (a.Length - aOffset < length || b.Length - bOffset < length)
            {
                return false;
            }
            int diff = 0;
            for (int i = 0; i < length; i++)
            {
                // The XOR of each byte pair is ORed into diff, so the loop always runs the full
                // length and never exits early. Any single differing byte leaves diff non-zero.
                diff |= a[aOffset + i] ^ b[bOffset + i];
            }
            return diff == 0;
        }

        // RC4 keyed with key, dropping the first drop bytes of keystream.
        public static byte[] RC4(int drop, byte[] key, byte[] data, int offset, int length)
        {
            // A fresh permutation is built on every call, so each call starts the keystream from
            // the beginning. Calling again with the same key and drop undoes the encryption.
            var s = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                s[i] = (byte)i;
            }
            for (int i = 0, j = 0; i < 256; i++)
            {
                // Key scheduling cycles through the key bytes with i % key.Length; an empty key
                // makes this throw DivideByZeroException.
                j = (j + s[i] + key[i % key.Length]) & 0xFF;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
            }
            int x = 0, y = 0;
            var result = new byte[length];
            // n starts at -drop, so the first drop keystream bytes are made and thrown away. For
            // example, with drop 3 and length 2 the loop runs 5 times, and only n = 0 and 1 write
            // output.
            for (int n = -drop; n < length; n++)
            {
                x = (x + 1) & 0xFF;
                y = (y + s[x]) & 0xFF;
                byte t = s[x]; s[x] = s[y]; s[y] = t;
                if (n >= 0)
                {
                    // XORs data[offset + n] with the keystream byte. The output array always
                    // starts at index 0, whatever the offset is.
                    result[n] = (byte)(data[offset + n] ^ s[(s[x] + s[y]) & 0xFF]);
                }
            }
            return result;
        }
    }
}
