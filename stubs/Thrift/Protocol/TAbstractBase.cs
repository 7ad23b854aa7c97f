// Stand-in for the Apache Thrift C# runtime (the library can't be had here).
namespace Thrift.Protocol
{
    public interface TAbstractBase
    {
        void Write(TProtocol tProtocol);
    }
}
