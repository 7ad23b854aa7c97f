/*
 * Gamepad navigation for the whole UI, exposed through a static instance. When a gamepad is
 * present at Start, the default item is highlighted again whenever a screen reports ready or the
 * highlighter reports the current item disabled. Highlighting scrolls the item's list or
 * scrollable entry into view, records the item, and moves the visual highlighter onto it.
 * Collected items are filtered to enabled, reachable and visible ones. An item flagged
 * startSelected wins as default.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NGUINavigationRoot : NGUINavigation {
    [Inject] SystemTools systemTools;

    public ButtonHighlighter highlight;

    public static NGUINavigationRoot Instance { get; private set; }

    void Awake() {
        Instance = this;
    }

    protected virtual void Start() {
        DependencyInjector.Inject(this);
        if (!systemTools.IsGamepadPresent()) return;
        DeprecatedViewModelAbstract.OnGamepadCheckReady += UpdateNavigation;
        highlight.OnCurrentItemDisabled += HighlightDefault;
    }

    void OnDestroy() {
        DeprecatedViewModelAbstract.OnGamepadCheckReady -= UpdateNavigation;
        // Only the registered instance clears the static, so destroying another copy leaves the
        // live one in place.
        if (Instance == null || Instance != this)
            return;

        Instance = null;
    }

    public void UpdateNavigation(ScreenController s) {
        CheckNavigatableScreen(s.gameObject, () => {
            HighlightDefault(s.gameObject);
        });
    }

    void CheckNavigatableScreen(GameObject screenGO, System.Action action) {
        if (screenGO.GetComponent<ScreenController>() != null)
            action.Invoke();
    }
    
    public void HideHighlight() {
        highlight.Hide();
    }
    
    void HighlightDefault() {
        HighlightDefault(null);
    }

    void HighlightDefault(GameObject screenObj) {
        var items = GetItems();
        // When a screen is given, the list is cleared and refilled from that screen alone.
        if (screenObj != null)
            GetItems(screenObj, items, true);

        CurrentItem = FindDefaultItem(items);
        if (CurrentItem != null)
            Highlight(CurrentItem);
    }

    public void HighlightIfGamepad(NGUINavigationItem item) {
        if (systemTools.IsGamepadPresent())
            Highlight(item);
    }

    public override void Highlight(NGUINavigationItem item) {
        // A missing highlighter or an inactive item leaves the current item unchanged.
        if (highlight == null || !item.gameObject.activeInHierarchy)
            return;
        var list = item.transform.GetComponentInParent<NGUINavigationList>();
        if (list != null) {
            list.Highlight(item);
        } else {
            var scrollableItem = item.GetComponent<UListItemBehaviour>();
            if (scrollableItem != null)
                scrollableItem.ScrollToThis();
        }

        base.Highlight(item);

        highlight.Highlight(item.gameObject);
    }

    protected override Vector2 GetNavigation() {
        return UiManager.IsInputEnabled ? GamepadInput.UINavigation() : Vector2.zero;
    }

    protected override NGUINavigationItem FindDefaultItem(List<NGUINavigationItem> buttons) {
        return buttons.FirstOrDefault(b => b.startSelected) ?? base.FindDefaultItem(buttons);
    }

    protected override void GetItems(GameObject go, List<NGUINavigationItem> output, bool clear = false) {
        if (clear)
            output.Clear();

        base.GetItems(go, output);

        // Removing in place needs the index stepped back, so that the element shifted into slot i
        // is still tested.
        for (int i = 0; i < output.Count; i++) {
            if (IsNavItemValid(output[i])) continue;
            output.RemoveAt(i);
            i--;
        }
    }

    protected virtual bool IsNavItemValid(NGUINavigationItem navigationItem) {
        if (!UiManager.IsNguiInputEnabled)
            return false;

        //проверка кнопок без байндинга
        var buttonAfterTutorial = navigationItem.GetComponent<NoBindingButton>();
        if (buttonAfterTutorial != null) {
            if (!buttonAfterTutorial.IsEnabled || !buttonAfterTutorial.enabled)
                return false;
        }

        //проверка коллайдера
        var col = navigationItem.GetComponentInChildren<Collider>();
        if (col != null) {
            if (!col.enabled)
                return false;

            // With checkForRaycast, the item is rejected when a raycast at its screen point hits
            // something while NGUI's hovered object is not this item.
            if (navigationItem.checkForRaycast) {
                var colScreenPos = UiManager.Camera.WorldToScreenPoint(navigationItem.transform.position);
                RaycastHit hit;
                if (UICamera.Raycast(colScreenPos, out hit)
                    && navigationItem.gameObject != UICamera.hoveredObject)
                    return false;
            }
        } else {
            // An item needs a collider somewhere in its hierarchy to be navigable.
            return false;
        }

        var widget = navigationItem.GetComponentInChildren<UIWidget>();
        // An enabled widget is also required, and it must be visible unless excludeVisibilityCheck
        // skips that test.
        return widget != null && widget.enabled && (navigationItem.excludeVisibilityCheck || UIRectVisibilityHelper.GetVisibility(widget));
    }
}
