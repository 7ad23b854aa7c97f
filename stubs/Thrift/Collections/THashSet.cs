// Stand-in for the Apache Thrift C# runtime (the library can't be had here).
using System.Collections.Generic;

namespace Thrift.Collections
{
    public class THashSet<T> : HashSet<T>
    {
        public THashSet()
        {
        }

        public THashSet(IEnumerable<T> collection) : base(collection)
        {
        }
    }
}
