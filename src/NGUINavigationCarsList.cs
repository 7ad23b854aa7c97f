/*
 * When a gamepad is present, highlights the first non-null element the draggable focused list
 * reports as focused, through the root navigation instance.
 */
using NguiLayouts.Lists;
using UnityEngine;

public class NGUINavigationCarsList : NGUINavigationList {
    [Inject] private SystemTools systemTools;

    NguiLayoutListDraggableFocused list;

    void Awake() {
        DependencyInjector.Inject(this);
        if (systemTools.IsGamepadPresent()) {
            list = GetComponent<NguiLayoutListDraggableFocused>();
            list.OnFocused += HighlightSelectedCar;
        }
    }

    void HighlightSelectedCar(NguiLayoutListsElement focusedElement) {
        if (focusedElement == null)
            return;

        // Unsubscribing here makes this a one-shot, so later focus changes no longer move the
        // highlight.
        list.OnFocused -= HighlightSelectedCar;
        var item = focusedElement.GetComponent<NGUINavigationItem>();
        NGUINavigationRoot.Instance.Highlight(item);
    }
}
