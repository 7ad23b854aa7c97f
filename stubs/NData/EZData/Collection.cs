// Stand-in for NData's EZData.Collection (NData can't be had here): a list of item contexts with a selection.
using System;
using System.Collections.Generic;

namespace EZData
{
    public abstract class Collection
    {
        public event Action<int, Context> OnItemInsert;
        public event Action<int> OnItemRemove;
        public event Action OnItemsClear;
        public event Action OnSelectionChange;
        public event Action OnCollectionRefresh;

        int _selectedIndex = -1;

        public abstract int ItemsCount { get; }
        public abstract Context GetBaseItem(int index);

        public int SelectedIndex { get { return _selectedIndex; } }

        public void SelectItem(int index)
        {
            index = index < 0 || index >= ItemsCount ? -1 : index;
            if (index == _selectedIndex) return;
            _selectedIndex = index;
            if (OnSelectionChange != null) OnSelectionChange();
        }

        protected void Inserted(int index, Context item)
        {
            if (_selectedIndex >= index) _selectedIndex++;
            if (OnItemInsert != null) OnItemInsert(index, item);
            if (OnCollectionRefresh != null) OnCollectionRefresh();
        }

        protected void Removed(int index)
        {
            if (OnItemRemove != null) OnItemRemove(index);
            if (_selectedIndex > index) _selectedIndex--;
            else if (_selectedIndex == index)
            {
                // The next item takes the selection, or the new last one.
                _selectedIndex = -2;
                SelectItem(Math.Min(index, ItemsCount - 1));
            }
            if (OnCollectionRefresh != null) OnCollectionRefresh();
        }

        protected void Cleared()
        {
            var hadSelection = _selectedIndex >= 0;
            _selectedIndex = -1;
            if (OnItemsClear != null) OnItemsClear();
            if (hadSelection && OnSelectionChange != null) OnSelectionChange();
        }
    }

    public class Collection<T> : Collection where T : Context
    {
        readonly List<T> _items = new List<T>();

        public override int ItemsCount { get { return _items.Count; } }
        public IEnumerable<T> Items { get { return _items; } }
        public T SelectedItem { get { return SelectedIndex >= 0 ? _items[SelectedIndex] : null; } }

        public T GetItem(int index) { return index >= 0 && index < _items.Count ? _items[index] : null; }
        public override Context GetBaseItem(int index) { return GetItem(index); }

        public void Add(T item)
        {
            _items.Add(item);
            Inserted(_items.Count - 1, item);
        }

        public void Remove(T item)
        {
            var index = _items.IndexOf(item);
            if (index < 0) return;
            _items.RemoveAt(index);
            Removed(index);
        }

        public void Clear()
        {
            _items.Clear();
            Cleared();
        }
    }
}
