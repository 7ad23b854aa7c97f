// Stand-in for the Apache Thrift C# runtime (the library can't be had here).
namespace Thrift.Protocol
{
    public struct TStruct
    {
        public TStruct(string name) : this()
        {
            Name = name;
        }

        public string Name { get; set; }
    }
}
