using UnityEngine;

// Ties an item's object to its UniversalList: NGUI's press, drag and click on the object scroll
// and select in the list.
public class UListItemBehaviour : MonoBehaviour
{
    UniversalList list;

    public UListItem Item { get; private set; }

    public void Init(UniversalList list, UListItem item)
    {
        this.list = list;
        Item = item;
    }

    public void ScrollToThis()
    {
        if (list != null)
        {
            list.ScrollToItem(Item);
        }
    }

    void OnPress(bool pressed)
    {
        if (list != null && !pressed)
        {
            list.Dragging = false;
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (list != null)
        {
            list.Dragging = true;
            list.OnItemDragged(delta);
        }
    }

    void OnClick()
    {
        if (list != null)
        {
            list.OnItemClicked(Item);
        }
    }
}
