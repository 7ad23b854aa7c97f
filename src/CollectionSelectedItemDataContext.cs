/*
 * Points the required item data context at the item selected in a bound collection. Selection
 * changes, refreshes and clears each start a routine that hides this rect, waits framesToWait
 * frames and shows it again. The routine then sets the context to the selected base item, or to
 * null once unbound.
 */
using System.Collections;
using EZData;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

[RequireComponent(typeof(NguiItemDataContextWithGetter))]
public class CollectionSelectedItemDataContext : NguiBindingExtended
{
    #region Serialized Variables

    [SerializeField]
    private int framesToWait = 0;
    #endregion
    #region Implementation

    private Collection collection;
    public override void Awake()
    {
        ExcludeThisWhenSearchContext = true;
    }

    protected override void Bind()
    {
        collection = FindCollection(GetPath());
        if (collection != null)
        {
            collection.OnSelectionChange += OnChange;
            collection.OnCollectionRefresh += OnChange;
            collection.OnItemsClear += OnChange;
        }
    }

    protected override void Unbind()
    {
        if (collection != null)
        {
            collection.OnSelectionChange -= OnChange;
            collection.OnCollectionRefresh -= OnChange;
            collection.OnItemsClear -= OnChange;
        }
        collection = null;
    }

    protected override void OnChange()
    {
        // Unity cannot start a coroutine on an inactive object, so changes arriving while inactive
        // are ignored.
        if (this.IsNullOrInactive())
        {
            return;
        }
        this.StartCoroutine(OnChangeRoutine());
    }

    private IEnumerator OnChangeRoutine()
    {
        UIRectVisibilityHelper.SetVisibility(Rect, false);
        // With framesToWait 0 nothing yields, so the whole routine runs inside the StartCoroutine
        // call.
        for (int i = 0; i < framesToWait; ++i)
        {
            yield return null;
        }
        UIRectVisibilityHelper.SetVisibility(Rect, true);
        ItemDataContext.SetContext(collection == null ? null : collection.GetBaseItem(collection.SelectedIndex), true);
    }
    #endregion
}
