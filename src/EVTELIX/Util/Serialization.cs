/*
 * Converts Thrift structs to and from compact-protocol bytes through a stream transport.
 */
using System.IO;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Util
{
    // Thrift structs to and from compact-protocol bytes.
    public static class Serialization
    {
        /// <summary>
        /// The stream is read from its current position. Only the bytes that one struct needs are
        /// read.
        /// </summary>
        public static T ReadCompactThrift<T>(Stream stream) where T : TBase, new()
        {
            using (var transport = new TStreamTransport(stream, null))
            {
                var result = new T();
                result.Read(new TCompactProtocol(transport));
                return result;
            }
        }

        public static T ReadCompactThrift<T>(byte[] bytes) where T : TBase, new()
        {
            // Wraps the bytes in a MemoryStream and uses the stream overload.
            return ReadCompactThrift<T>(new MemoryStream(bytes));
        }

        public static byte[] WriteCompactThrift(TAbstractBase value)
        {
            var stream = new MemoryStream();
            using (var transport = new TStreamTransport(null, stream))
            {
                value.Write(new TCompactProtocol(transport));
                // Flush pushes any buffered bytes into the MemoryStream before ToArray copies them
                // out.
                transport.Flush();
                return stream.ToArray();
            }
        }
    }
}
