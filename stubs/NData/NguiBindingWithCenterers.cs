// Stand-in for NData's NguiBindingWithCenterers (NData can't be had here): a binding that re-lays out the grids around it after a change.
using UnityEngine;

public class NguiBindingWithCenterers : NguiBindingExtended
{
    public enum IntCompareCondition { Equal, NotEqual, Greater, GreaterOrEqual, Less, LessOrEqual }

    UISprite _sprite;

    protected UISprite Sprite
    {
        get
        {
            if (_sprite == null) _sprite = GetComponent<UISprite>();
            return _sprite;
        }
    }

    protected void UpdateEnvironment()
    {
        foreach (var grid in GetComponentsInParent<UIGrid>(true)) grid.repositionNow = true;
    }

    protected static bool CompareByCondition(IntCompareCondition condition, int value, int reference)
    {
        switch (condition)
        {
            case IntCompareCondition.NotEqual: return value != reference;
            case IntCompareCondition.Greater: return value > reference;
            case IntCompareCondition.GreaterOrEqual: return value >= reference;
            case IntCompareCondition.Less: return value < reference;
            case IntCompareCondition.LessOrEqual: return value <= reference;
            default: return value == reference;
        }
    }
}
