/*
 * Base for every navigable UI element. It holds the explicit up, down, left and right neighbours
 * read by directional navigation, plus the flags read by the root's default choice and validity
 * filter. Subclasses define what selecting and highlighting do.
 */
using UnityEngine;

public abstract class NGUINavigationItem : MonoBehaviour, IHighlightIcon {
    public bool startSelected;
    public bool checkForRaycast;
    public bool excludeVisibilityCheck;
    public NGUINavigationItem up;
    public NGUINavigationItem down;
    public NGUINavigationItem left;
    public NGUINavigationItem right;

    public abstract void Select();
    public abstract void Highlight(bool h);

    public virtual string GetHelpIcon() {
        return GamepadInput.GetSpriteName(GamepadInput.Button.A);
    }
}
