using System.Globalization;
using System.Security.Cryptography;
using System.Text;

public static class StringExtensions
{
    public static bool IsEmpty(this string value)
    {
        return string.IsNullOrEmpty(value);
    }

    public static bool IsNullOrEmpty(this string value)
    {
        return string.IsNullOrEmpty(value);
    }

    // A new string instance with the same characters, never the same reference.
    public static string Copy(this string value)
    {
        return new string(value.ToCharArray());
    }

    // "POWER" and "power" give "Power".
    public static string ToTitleCase(this string value)
    {
        return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(value.ToLowerInvariant());
    }

    // Lower-case hex of the SHA-1 of the UTF-8 text.
    public static string SHA1(this string value)
    {
        using (var sha1 = System.Security.Cryptography.SHA1.Create())
        {
            return ToHex(sha1.ComputeHash(Encoding.UTF8.GetBytes(value)));
        }
    }

    public static byte[] HashPassword(this string password)
    {
        return Password.HashPassword(password);
    }

    private static string ToHex(byte[] bytes)
    {
        var builder = new StringBuilder(bytes.Length * 2);
        foreach (var b in bytes)
        {
            builder.Append(b.ToString("x2"));
        }
        return builder.ToString();
    }
}
