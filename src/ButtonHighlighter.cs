using System;
using UnityEngine;

/// <summary>
/// The gamepad highlight frame. It follows the highlighted item and reports when that item goes
/// away, so the navigator can pick another.
/// </summary>
public class ButtonHighlighter : MonoBehaviour {
    [SerializeField] GameObject frame;

    GameObject target;

    public event Action OnCurrentItemDisabled;

    public void Highlight(GameObject item) {
        target = item;
        frame.SetActive(true);
        Follow();
    }

    public void Hide() {
        target = null;
        frame.SetActive(false);
    }

    void LateUpdate() {
        if (target == null) {
            return;
        }
        if (!target.activeInHierarchy) {
            Hide();
            OnCurrentItemDisabled.Fire();
            return;
        }
        Follow();
    }

    void Follow() {
        frame.transform.position = target.transform.position;
    }
}
