using System.Linq;
using Thrift.Collections;

public static class THashSetExtensions
{
    // The element at the index in the set's enumeration order.
    public static T Get<T>(this THashSet<T> set, int index)
    {
        return set.ElementAt(index);
    }
}
