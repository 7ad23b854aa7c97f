/*
 * Activates a navigation button by faking a full press. A draggable button controller, when
 * present, gets OnPress true and then false as messages. Otherwise the required button simulates a
 * press down and up. Highlighting does nothing.
 */
using UnityEngine;

[RequireComponent(typeof(UIButtonEVTELIX))]
[DisallowMultipleComponent]
public class NGUINavigationButton : NGUINavigationItem {

    UIButtonEVTELIX button;
    DraggableUIButtonN2OController draggableButton;

    public override void Select() {
        this.GetComponentIfNull(ref draggableButton);

        if (draggableButton != null) {
            draggableButton.SendMessage("OnPress", true);
            draggableButton.SendMessage("OnPress", false);
            return;
        }

        this.GetComponentIfNull(ref button);
        button.SimulatePress(true);
        button.SimulatePress(false);
    }

    public override void Highlight(bool h) {
    }
}
