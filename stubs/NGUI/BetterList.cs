// Stand-in for NGUI's BetterList (NGUI can't be had here): a list that shows its size as a field.
using System.Collections.Generic;

public class BetterList<T>
{
    readonly List<T> items = new List<T>();

    public int size { get { return items.Count; } }

    public T this[int i]
    {
        get { return items[i]; }
        set { items[i] = value; }
    }

    public void Add(T item) { items.Add(item); }
    public bool Remove(T item) { return items.Remove(item); }
}
