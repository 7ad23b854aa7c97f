// Stand-in for the Apache Thrift C# runtime (the library can't be had here).
namespace Thrift.Transport
{
    public class TTransportException : TException
    {
        public enum ExceptionType
        {
            Unknown,
            NotOpen,
            AlreadyOpen,
            TimedOut,
            EndOfFile
        }

        public TTransportException(string message) : this(ExceptionType.Unknown, message)
        {
        }

        public TTransportException(ExceptionType type, string message) : base(message)
        {
            Type = type;
        }

        public ExceptionType Type { get; private set; }
    }
}
