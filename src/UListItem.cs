using System;
using UnityEngine;

// One entry of a UniversalList. Item 0 sits at the list origin; later items follow to the right
// (horizontal) or downward (vertical), in two lines when the list has two rows or columns.
public class UListItem
{
    public UListItemBehaviour ItemBehaviour;
    public object CustomData;
    public bool Selectable;

    public event Action<UListItem> OnGOActivated;

    public int Index { get; private set; }
    public Vector2 Position { get; private set; }
    public Vector2 Size { get; private set; }

    public Vector2 Left { get { return Position - new Vector2(Size.x / 2f, 0); } }
    public Vector2 Right { get { return Position + new Vector2(Size.x / 2f, 0); } }
    public Vector2 Top { get { return Position + new Vector2(0, Size.y / 2f); } }
    public Vector2 Bottom { get { return Position - new Vector2(0, Size.y / 2f); } }

    public void SetIndex(int index, bool twoRowsOrColumns, UniversalList.ListDirection direction, float width, float height)
    {
        Index = index;
        Size = new Vector2(width, height);

        var line = twoRowsOrColumns ? index / 2 : index;
        var side = twoRowsOrColumns ? index % 2 : 0;
        Position = direction == UniversalList.ListDirection.Horizontal
            ? new Vector2(line * width, -side * height)
            : new Vector2(side * width, -line * height);

        if (ItemBehaviour != null)
        {
            var t = ItemBehaviour.transform;
            t.localPosition = new Vector3(Position.x, Position.y, t.localPosition.z);
        }
    }

    public void FireOnGOActivated()
    {
        OnGOActivated.Fire(this);
    }
}
