// Stand-in for the Apache Thrift C# runtime (the library can't be had here).
using System;

namespace Thrift
{
    public class TException : Exception
    {
        public TException(string message) : base(message)
        {
        }
    }
}
