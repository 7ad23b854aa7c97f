// Stand-in for the Apache Thrift C# runtime (the library can't be had here).
namespace Thrift.Protocol
{
    public struct TList
    {
        public TList(TType elementType, int count) : this()
        {
            ElementType = elementType;
            Count = count;
        }

        public TType ElementType { get; set; }

        public int Count { get; set; }
    }
}
