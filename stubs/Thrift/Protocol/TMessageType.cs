// Stand-in for the Apache Thrift C# runtime (the library can't be had here).
namespace Thrift.Protocol
{
    public enum TMessageType
    {
        Call = 1,
        Reply = 2,
        Exception = 3,
        Oneway = 4
    }
}
