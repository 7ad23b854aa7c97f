using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The game's input module for the uGUI screens: the gamepad selection and the pointers down now.
public class UnityUIInputModule : UIBehaviour
{
    private readonly Dictionary<int, PointerEventData> pointerData = new Dictionary<int, PointerEventData>();

    // With multitouch off only the first finger counts, as on a mouse.
    public bool Multitouch { get; set; }

    public Selectable Selected {
        get {
            var eventSystem = EventSystem.current;
            var selected = eventSystem != null ? eventSystem.currentSelectedGameObject : null;
            return selected != null ? selected.GetComponent<Selectable>() : null;
        }
        set {
            if (EventSystem.current != null) {
                EventSystem.current.SetSelectedGameObject(value != null ? value.gameObject : null);
            }
        }
    }

    // The pointer with this id while it is down, otherwise null.
    public PointerEventData GetPointerData(int pointerId) {
        PointerEventData data;
        return pointerData.TryGetValue(pointerId, out data) ? data : null;
    }

    // Whether a tap would reach the selectable: it is shown, its graphic takes raycasts and no canvas group above blocks them.
    public bool IsRaycastable(Selectable selectable) {
        if (selectable == null || !selectable.IsActive()) {
            return false;
        }
        var graphic = selectable.targetGraphic != null ? selectable.targetGraphic : selectable.GetComponent<Graphic>();
        if (graphic == null || !graphic.raycastTarget || !graphic.isActiveAndEnabled) {
            return false;
        }
        for (var t = selectable.transform; t != null; t = t.parent) {
            var group = t.GetComponent<CanvasGroup>();
            if (group != null && group.enabled) {
                if (!group.blocksRaycasts) {
                    return false;
                }
                if (group.ignoreParentGroups) {
                    break;
                }
            }
        }
        return true;
    }

    private void Update() {
        var touches = Input.touches;
        var count = Multitouch ? touches.Length : Mathf.Min(touches.Length, 1);
        for (var i = 0; i < count; i++) {
            var touch = touches[i];
            PointerEventData data;
            if (!pointerData.TryGetValue(touch.fingerId, out data)) {
                data = new PointerEventData(EventSystem.current) { pointerId = touch.fingerId, position = touch.position, pressPosition = touch.position };
                pointerData[touch.fingerId] = data;
            }
            data.delta = touch.position - data.position;
            data.position = touch.position;
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
                pointerData.Remove(touch.fingerId);
            }
        }
    }
}
