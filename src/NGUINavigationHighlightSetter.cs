/*
 * Each time the object is enabled, highlights its navigation item through the scene's navigation
 * root. This happens only when a gamepad is present and the parent screen is shown.
 */
using UnityEngine;

[RequireComponent(typeof(NGUINavigationItem))]
public class NGUINavigationHighlightSetter : MonoBehaviour {

    [Inject] private SystemTools systemTools;

    private ScreenController screenController;

    protected ScreenController ScreenController {
        get {
            // The owning screen is found by walking up the parents and is cached after the first
            // lookup.
            if (screenController.IsNull()) {
                screenController = gameObject.SlowlyGetFirstParentByType<ScreenController>();
            }
            return screenController;
        }        
    }

    void OnEnable() {
        DependencyInjector.Inject(this);
        if (systemTools.IsGamepadPresent() && ScreenController.Shown) {
            var root = FindObjectOfType<NGUINavigationRoot>();
            if (root != null)
                root.Highlight(GetComponent<NGUINavigationItem>());
        }
    }
}
