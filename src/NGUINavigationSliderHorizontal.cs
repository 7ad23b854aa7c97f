/*
 * Horizontal-only variant of the gamepad slider. Vertical stick input is zeroed, the value change
 * is measured against the background widget, and the help icon name gets a horizontal suffix. Its
 * static highlighted field is separate from the other slider class's.
 */
using UnityEngine;

public class NGUINavigationSliderHorizontal : NGUINavigationItem {
    [SerializeField] private bool sendOnPress = true;

    private static NGUINavigationSliderHorizontal highlighted;
    private Vector2 prevNav;
    private UISlider uiSlider;

    void Start() {
        uiSlider = GetComponent<UISlider>();
    }

    void Update() {
        if (highlighted != this)
            return;

        var nav = GamepadInput.GetDrag2();
        // Zeroing y also keeps the OnPress tracking from reacting to purely vertical stick
        // movement.
        nav.y = 0;

        if (nav != Vector2.zero) {
            if (sendOnPress && prevNav == Vector2.zero)
                BroadcastMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            Drag(nav * 5f);
        } else if (sendOnPress && prevNav != Vector2.zero)
            BroadcastMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);

        prevNav = nav;
    }

    void Drag(Vector2 nav) {
        if (uiSlider != null) {
            // Both fill directions use the x input. Direction value 0 divides by the background
            // width and any other by its height. No onChangeByUser delegates run here.
            uiSlider.value += (int)uiSlider.fillDirection == 0 ? nav.x / uiSlider.backgroundWidget.width : nav.x / uiSlider.backgroundWidget.height;            
        } else {
            BroadcastMessage("OnDrag", nav, SendMessageOptions.DontRequireReceiver);
        }
    }

    public override void Select() {
        // do nothing
    }

    public override void Highlight(bool h) {
        highlighted = h ? this : null;
    }

    public override string GetHelpIcon() {
        return GamepadInput.GetSpriteName(GamepadInput.Button.RightStick) + "-Horizontal";
    }
}
