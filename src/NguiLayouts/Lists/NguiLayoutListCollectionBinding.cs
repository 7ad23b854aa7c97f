using System;
using EZData;

namespace NguiLayouts.Lists
{
    /// <summary>
    /// Data provider of the layout list it sits on: the collection at its path in the data context.
    /// Element i gets item i as its context, a selection in the list selects the item, and the list is
    /// updated whenever the collection changes.
    /// </summary>
    public class NguiLayoutListCollectionBinding : NguiBinding, INguiLayoutListDataProvider
    {
        private Collection collection;

        public event Action OnSelectionChange;

        public bool Ready
        {
            get { return collection != null; }
        }

        public int Count
        {
            get { return collection != null ? collection.ItemsCount : 0; }
        }

        public int FocusIndex
        {
            get { return collection != null ? collection.SelectedIndex : -1; }
        }

        public bool SetUpElement(NguiLayoutListsElement element)
        {
            element.SetContext(element.Index, collection.GetBaseItem(element.Index));
            return true;
        }

        public void SelectIndex(int index)
        {
            collection.SelectItem(index);
        }

        protected override void Bind()
        {
            collection = FindCollection(Path);
            if (collection != null)
            {
                collection.OnItemInsert += OnItemInsert;
                collection.OnItemRemove += OnItemRemove;
                collection.OnItemsClear += UpdateList;
                collection.OnSelectionChange += FireSelectionChange;
            }
            UpdateList();
        }

        protected override void Unbind()
        {
            if (collection != null)
            {
                collection.OnItemInsert -= OnItemInsert;
                collection.OnItemRemove -= OnItemRemove;
                collection.OnItemsClear -= UpdateList;
                collection.OnSelectionChange -= FireSelectionChange;
            }
            collection = null;
        }

        private void OnItemInsert(int index, Context item)
        {
            UpdateList();
        }

        private void OnItemRemove(int index)
        {
            UpdateList();
        }

        private void FireSelectionChange()
        {
            OnSelectionChange.Fire();
        }

        private void UpdateList()
        {
            GetComponent<NguiLayoutListAbstract>().SetElementsDataInvalidAndUpdate();
        }
    }
}
