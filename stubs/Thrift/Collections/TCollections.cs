// Stand-in for the Apache Thrift C# runtime (the library can't be had here).
using System.Collections;
using System.Linq;

namespace Thrift.Collections
{
    public static class TCollections
    {
        /// <summary>
        /// This stub matches dictionaries by key and compares sets regardless of order. Thrift's
        /// runtime walks both collections pairwise in enumeration order, so two sets with the same
        /// items in different orders can be equal here but not there.
        /// </summary>
        public static bool Equals(IEnumerable first, IEnumerable second)
        {
            if (first == null && second == null)
            {
                return true;
            }
            if (first == null || second == null)
            {
                return false;
            }
            if (first is IDictionary)
            {
                var a = (IDictionary)first;
                var b = second as IDictionary;
                if (b == null || a.Count != b.Count)
                {
                    return false;
                }
                foreach (DictionaryEntry entry in a)
                {
                    if (!b.Contains(entry.Key) || !ItemEquals(entry.Value, b[entry.Key]))
                    {
                        return false;
                    }
                }
                return true;
            }
            var left = first.Cast<object>().ToList();
            var right = second.Cast<object>().ToList();
            if (left.Count != right.Count)
            {
                return false;
            }
            if (!IsSet(first))
            {
                return left.Zip(right, ItemEquals).All(same => same);
            }
            foreach (object item in left)
            {
                int index = right.FindIndex(other => ItemEquals(item, other));
                if (index < 0)
                {
                    return false;
                }
                right.RemoveAt(index);
            }
            return true;
        }

        /// <summary>
        /// This stub sums hashes for dictionaries and sets, so order is ignored, and it hashes a
        /// null item as 0; Thrift's version is order-sensitive throughout.
        /// </summary>
        public static int GetHashCode(IEnumerable enumerable)
        {
            if (enumerable == null)
            {
                return 0;
            }
            int hashcode = 0;
            unchecked
            {
                if (enumerable is IDictionary)
                {
                    foreach (DictionaryEntry entry in (IDictionary)enumerable)
                    {
                        hashcode += ItemHashCode(entry.Key) * 397 ^ ItemHashCode(entry.Value);
                    }
                    return hashcode;
                }
                bool set = IsSet(enumerable);
                foreach (object item in enumerable)
                {
                    hashcode = set ? hashcode + ItemHashCode(item) : hashcode * 397 ^ ItemHashCode(item);
                }
            }
            return hashcode;
        }

        private static bool IsSet(IEnumerable enumerable)
        {
            return enumerable.GetType().GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(System.Collections.Generic.ISet<>));
        }

        private static bool ItemEquals(object a, object b)
        {
            if (a is IEnumerable && !(a is string))
            {
                return Equals((IEnumerable)a, b as IEnumerable);
            }
            return object.Equals(a, b);
        }

        private static int ItemHashCode(object item)
        {
            if (item is IEnumerable && !(item is string))
            {
                return GetHashCode((IEnumerable)item);
            }
            return item == null ? 0 : item.GetHashCode();
        }
    }
}
