using System.IO;
using Thrift.Protocol;
using Thrift.Transport;

public static class TBaseExtensions
{
    // A deep copy: the struct is written with the compact protocol and read back.
    public static T Clone<T>(this T source) where T : TBase, new()
    {
        using (var stream = new MemoryStream())
        {
            source.Write(new TCompactProtocol(new TStreamTransport(null, stream)));
            stream.Position = 0;
            var copy = new T();
            copy.Read(new TCompactProtocol(new TStreamTransport(stream, null)));
            return copy;
        }
    }
}
