/*
 * Moves a highlight between navigation items with directional input and activates the current item
 * on a select press. On each frame with a non-zero direction, the current item is unhighlighted
 * and the next one is picked. The choice is an explicitly linked neighbour first, then the nearest
 * item on screen in that direction, then the default item. Items come only from the UI manager's
 * active screen, and only when it is a shown NguiScreenController. Subclasses supply the direction
 * input and may override picking, distance and item collection.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class NGUINavigation : MonoBehaviour {

    [Inject] protected UIManager UiManager;

    protected NGUINavigationItem CurrentItem { get; set; }
    protected abstract Vector2 GetNavigation();

    void Awake() {
        DependencyInjector.Inject(this);
    }

    void Update() {
        var nav = GetNavigation();
        if (nav != Vector2.zero) {
            if (CurrentItem != null)
                CurrentItem.Highlight(false);
            CurrentItem = FindNextItem(nav);
            if (CurrentItem != null)
                Highlight(CurrentItem);
        }

        if (GetSelectDown()) {
            // A missing or inactive current item is replaced by the default item, so select works
            // even before any navigation has happened.
            if (CurrentItem == null || !CurrentItem.gameObject.activeInHierarchy)
                CurrentItem = FindDefaultItem(GetItems());

            if (CurrentItem != null)
                Select(CurrentItem);
        }
    }

    protected virtual bool GetSelectDown() {
        return UiManager.IsInputEnabled && InputWrapper.UISelect();
    }

    public virtual void Highlight(NGUINavigationItem item) {
        CurrentItem = item;
        item.Highlight(true);
    }


    protected virtual void Select(NGUINavigationItem item) {
        if (UiManager.IsNguiInputEnabled)
            item.Select();
    }

    NGUINavigationItem FindNextItem(Vector2 nav) {
        if (CurrentItem != null) {
            var item = FindDefinedNextItem(nav);
            if (item != null)
                return item;
        }

        var items = GetItems();
        // The spatial search needs the current item to still be among the collected items;
        // otherwise navigation restarts from the default item.
        if (CurrentItem != null && items.Contains(CurrentItem)) {
            var currentButtonPos = UiManager.Camera.WorldToScreenPoint(CurrentItem.transform.position);
            return FindClosestItem(currentButtonPos, items, nav);
        }

        return FindDefaultItem(items);
    }

    protected virtual NGUINavigationItem FindDefinedNextItem(Vector2 nav) {
        // The dominant axis picks the link: nav (0.8, 0.3) follows right, and (0.2, -0.9) follows
        // down.
        if (Mathf.Abs(nav.x) > Mathf.Abs(nav.y))
            return nav.x > 0 ? CurrentItem.right : CurrentItem.left;
        return nav.y > 0 ? CurrentItem.up : CurrentItem.down;
    }

    protected virtual NGUINavigationItem FindDefaultItem(List<NGUINavigationItem> buttons) {
        return buttons.IsEmpty() ? null : buttons[0];
    }

    NGUINavigationItem FindClosestItem(Vector3 currentButtonPos, List<NGUINavigationItem> buttons, Vector2 nav) {
        // Starting from the current item keeps it when every candidate scores float.MaxValue. The
        // current item itself always scores MaxValue, because its offset has sign zero. Ties keep
        // the earlier button.
        var result = CurrentItem;
        var closestDistance = float.MaxValue;
        foreach (var button in buttons) {
            var newButtonPos = UiManager.Camera.WorldToScreenPoint(button.transform.position);
            var dist = GetDistance(currentButtonPos, newButtonPos, nav);
            if (dist < closestDistance) {
                result = button;
                closestDistance = dist;
            }
        }

        return result;
    }

    /// <summary>
    /// Screen-space cost along the pressed axis, with the off-axis offset weighted five times so
    /// items in line win. Items behind or level with the start, or input under 0.5 on both axes,
    /// cost float.MaxValue. Example: moving right from (100,100), a button at (300,110) costs
    /// 200+50=250, and one at (150,200) costs 50+500=550.
    /// </summary>
    protected virtual float GetDistance(Vector3 p1, Vector3 p2, Vector2 nav) {
        //Нахождение ближайшей в заданном напралении
        if (Mathf.Abs(nav.x) > 0.5f) {
            if (System.Math.Sign(p2.x - p1.x) != System.Math.Sign(nav.x))
                return float.MaxValue;
            return Mathf.Abs(p2.x - p1.x) + Mathf.Abs(p2.y - p1.y) * 5;
        }
        if (Mathf.Abs(nav.y) > 0.5f) {
            if (System.Math.Sign(p2.y - p1.y) != System.Math.Sign(nav.y))
                return float.MaxValue;
            return Mathf.Abs(p2.y - p1.y) + Mathf.Abs(p2.x - p1.x) * 5;
        }

        return float.MaxValue;
    }

    protected virtual List<NGUINavigationItem> GetItems() {
        var result = new List<NGUINavigationItem>();

        if (UiManager.ActiveScreen is NguiScreenController)
            GetItems(UiManager.ActiveScreen.gameObject, result);

        return result;
    }

    /// <summary>
    /// Appends unless clear is set. An object without a ScreenController, or whose screen is not
    /// shown, adds nothing.
    /// </summary>
    protected virtual void GetItems(GameObject go, List<NGUINavigationItem> output, bool clear = false) {
        if (clear)
            output.Clear();

        var screen = go.GetComponent<ScreenController>();
        if (screen != null && screen.Shown) {
            var bs = go.GetComponentsInChildren<NGUINavigationItem>();
            output.AddRange(bs);
        }
    }
}
