/*
 * Lets the highlighted slider be adjusted with the gamepad's drag stick. A static field shared by
 * the class holds the one highlighted slider. While it is this one, stick input is scaled by five
 * and applied to the UISlider, or broadcast as OnDrag when there is no UISlider.
 */
using UnityEngine;

public class NGUINavigationSlider : NGUINavigationItem {
    [SerializeField] private bool sendOnPress = true;

    private static NGUINavigationSlider highlighted;
    private Vector2 prevNav;
    private UISlider uiSlider;

    void Start() {
        uiSlider = GetComponent<UISlider>();
    }

    void Update() {
        if (highlighted != this)
            return;

        var nav = GamepadInput.GetDrag2();
        if (nav != Vector2.zero) {
            // With sendOnPress, OnPress true is sent when the stick leaves rest and OnPress false
            // when it returns, tracked through prevNav.
            if (sendOnPress && prevNav == Vector2.zero)
                BroadcastMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            Drag(nav * 5f);
        } else if (sendOnPress && prevNav != Vector2.zero)
            BroadcastMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);

        prevNav = nav;
    }

    void Drag(Vector2 nav) {
        if (uiSlider != null) {
            // Fill direction value 0 uses x over the foreground width, and any other uses y over
            // the height. Example: stick x 0.2 becomes 1.0, so with width 200 the value rises by
            // 0.005.
            uiSlider.value += (int)uiSlider.fillDirection == 0 ? nav.x / uiSlider.foregroundWidget.width : nav.y / uiSlider.foregroundWidget.height;
            EventDelegate.Execute(uiSlider.onChangeByUser);
        } else {
            BroadcastMessage("OnDrag", nav, SendMessageOptions.DontRequireReceiver);
        }
    }

    public override void Select() {
        // do nothing
    }

    public override void Highlight(bool h) {
        // Unhighlighting any instance clears the shared field.
        highlighted = h ? this : null;
    }

    public override string GetHelpIcon() {
        return GamepadInput.GetSpriteName(GamepadInput.Button.RightStick);
    }
}
