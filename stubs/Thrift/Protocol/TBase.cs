// Stand-in for the Apache Thrift C# runtime (the library can't be had here).
namespace Thrift.Protocol
{
    public interface TBase : TAbstractBase
    {
        void Read(TProtocol tProtocol);
    }
}
