/*
 * Selecting puts input focus into the UIInput cached in Start; highlighting does nothing.
 */
using UnityEngine;

[RequireComponent(typeof(UIInput))]
public class NGUINavigationInputField : NGUINavigationItem {

    private UIInput input;

    void Start() {
        input = GetComponent<UIInput>();
    }

    public override void Select() {
        input.isSelected = true;
    }

    public override void Highlight(bool h) {
    }
}
