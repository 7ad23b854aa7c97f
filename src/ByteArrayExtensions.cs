/*
 * Byte-array helpers: an MD5 digest, a hex string, and decoding a Thrift struct written with the
 * compact protocol.
 */
using System.IO;
using System.Security.Cryptography;
using Thrift.Protocol;
using Thrift.Transport;

public static class ByteArrayExtensions
{
    public static byte[] MD5Bytes(this byte[] bytes)
    {
        // A fresh MD5 instance is disposed right after each hash; the result is always 16 bytes.
        using (var md5 = MD5.Create())
        {
            return md5.ComputeHash(bytes);
        }
    }

    // Upper-case hex, two digits a byte.
    public static string ToHexString(this byte[] bytes)
    {
        return System.Convert.ToHexString(bytes);
    }

    public static T ReadCompactThrift<T>(this byte[] bytes) where T : TBase, new()
    {
        var result = new T();
        using (var stream = new MemoryStream(bytes))
        {
            result.Read(new TCompactProtocol(new TStreamTransport(stream, null)));
        }
        return result;
    }
}
