/*
 * Activates a generic clickable object, choosing how to deliver the press from the components it
 * carries.
 */
using NguiLayouts.Lists;
using UnityEngine;

public class NGUINavigationClickable : NGUINavigationItem {
    public override void Select() {
        UICamera.selectedObject = null;
        // List elements get OnPress down and then up. RequireReceiver makes Unity log an error if
        // nothing handles the message.
        if (gameObject.HasComponent<NguiLayoutListsElement>() || gameObject.HasComponent<UListItemBehaviour>()) {
            SendMessage("OnPress", true, SendMessageOptions.RequireReceiver);
            SendMessage("OnPress", false, SendMessageOptions.RequireReceiver);
            return;
        }
        if (gameObject.HasComponent<NoBindingButton>()) {
            var btn = gameObject.GetComponent<NoBindingButton>();
            btn.SimulatePress();
            return;
        }
        // With a UIEventListener, only the handlers it has assigned are fired. onPress gets an
        // OnPress pair, and onClick gets an OnClick broadcast to this object and its children.
        if (gameObject.HasComponent<UIEventListener>()) {
            var l = gameObject.GetComponent<UIEventListener>();
            if (l.onPress != null) {
                SendMessage("OnPress", true, SendMessageOptions.RequireReceiver);
                SendMessage("OnPress", false, SendMessageOptions.RequireReceiver);
            }

            if (l.onClick != null) {
                BroadcastMessage("OnClick", SendMessageOptions.RequireReceiver);
            }
            return;
        }
        // Fallback for anything else: broadcast OnClick without requiring a receiver.
        BroadcastMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }


    public override void Highlight(bool h) {
    }
}
