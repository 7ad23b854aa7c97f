/*
 * Activates a no-binding button. A draggable button controller on the object, when present, gets
 * OnPress true and then false. Otherwise the button simulates a press. The button is looked up
 * once and cached; highlighting does nothing.
 */
using UnityEngine;

[RequireComponent(typeof(NoBindingButton))]
[DisallowMultipleComponent]
public class NGUINavigationNoBindingButton : NGUINavigationItem {
    NoBindingButton button;

    public override void Select() {
        if (button == null)
            button = GetComponent<NoBindingButton>();

        var draggableButton = GetComponent<DraggableUIButtonN2OController>();
        if (draggableButton != null) {
            draggableButton.SendMessage("OnPress", true);
            draggableButton.SendMessage("OnPress", false);
            return;
        }

        button.SimulatePress();
        return;
    }

    public override void Highlight(bool h) {
    }
}
