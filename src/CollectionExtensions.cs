/*
 * Small helpers over enumerables and dictionaries that stop at the first match where they can,
 * return null, -1 or a default value instead of throwing, and run actions over items. Each one
 * walks its source with foreach, so a lazy sequence is enumerated once per call.
 */
using System;
using System.Collections.Generic;

public static class CollectionExtensions
{
    public static bool IsEmpty<T>(this ICollection<T> collection)
    {
        return collection.Count == 0;
    }

    /// <summary>
    /// Limited to reference types so that null can signal that nothing matched.
    /// </summary>
    public static T GetFirstOrNull<T>(this IEnumerable<T> source, Func<T, bool> predicate) where T : class
    {
        foreach (var item in source)
        {
            if (predicate(item))
            {
                return item;
            }
        }
        return null;
    }

    public static bool CheckAny<T>(this IEnumerable<T> source, Func<T, bool> predicate)
    {
        foreach (var item in source)
        {
            if (predicate(item))
            {
                return true;
            }
        }
        return false;
    }

    // Index of the first element that matches, or -1.
    public static int IndexOf<T>(this IEnumerable<T> source, Func<T, bool> predicate)
    {
        int index = 0;
        foreach (var item in source)
        {
            if (predicate(item))
            {
                return index;
            }
            index++;
        }
        return -1;
    }

    public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
    {
        foreach (var item in source)
        {
            action(item);
        }
    }

    // The action gets each item with its index.
    public static void Each<T>(this IEnumerable<T> source, Action<T, int> action)
    {
        int index = 0;
        foreach (var item in source)
        {
            action(item, index++);
        }
    }

    public static TValue GetOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
    {
        TValue value;
        // A missing key gives default(TValue), e.g. 0 for int, which looks the same as a stored
        // default.
        return dictionary.TryGetValue(key, out value) ? value : default(TValue);
    }

    public static KeyValuePair<TKey, TValue> FirstPair<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
    {
        // Returns whichever pair the dictionary enumerates first; for Dictionary that order is not
        // defined.
        foreach (var pair in dictionary)
        {
            return pair;
        }
        throw new InvalidOperationException("The dictionary is empty.");
    }
}
