// Stand-in for the Apache Thrift C# runtime (the library can't be had here).
namespace Thrift.Protocol
{
    public class TProtocolException : TException
    {
        public const int INVALID_DATA = 1;
        public const int NEGATIVE_SIZE = 2;
        public const int BAD_VERSION = 4;

        public TProtocolException(int type, string message) : base(message)
        {
            Type = type;
        }

        public int Type { get; private set; }
    }
}
