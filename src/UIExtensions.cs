/*
 * Extension methods for UI widgets and Unity UI components. They cover panel-fit checks,
 * anchoring, depth renumbering, currency and number formatting on text, click hooks, toggle
 * switching without events, line-spacing inversion for right-to-left languages, and splitting long
 * text into chunks. Each method works only on the components passed to it; the two
 * ShowSingleCurrency overloads are the only ones that call each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class UIExtensions
{
    /// <summary>
    /// Returns false when there is no panel or its clip region is all zero. Otherwise it tests
    /// rectangle containment.
    /// </summary>
    public static bool FitInPanel(this UIWidget widget, UIPanel panel)
    {
        var finalClip = Vector4.zero;
        if (panel != null) {
            finalClip = panel.finalClipRegion;
        }
        if (MathfUtils.IsZero(finalClip)) {
            return false;
        }

        // The clip region is a center (x, y) plus a size (z, w), converted here to a corner-based
        // rect. For example, (0, 0, 200, 100) becomes x -100, y -50, width 200, height 100.
        var panelRect = new Rect(
            finalClip.x - finalClip.z / 2.0f,
            finalClip.y - finalClip.w / 2.0f,
            finalClip.z,
            finalClip.w);

        // Bounds are computed relative to the panel's transform, so both rects are in the same
        // space.
        var widgetBounds = widget.CalculateBounds(panel != null ? panel.transform : null);
        var widgetRect = new Rect(
            widgetBounds.center.x - widgetBounds.size.x / 2f,
            widgetBounds.center.y - widgetBounds.size.y / 2f,
            widgetBounds.size.x,
            widgetBounds.size.y);
        return MathfUtils.Contains(panelRect, widgetRect);
    }

    /// <summary>
    /// Binds the rect to the target, then sets each side's relative factor and absolute offset.
    /// ResetAnchors followed by UpdateAnchors applies the new values right away.
    /// </summary>
    public static void SetAnchors(
        this UIRect rect,
        GameObject target,
        float leftRelative, int leftAbsolute,
        float rightRelative, int rightAbsolute,
        float topRelative, int topAbsolute,
        float bottomRelative, int bottomAbsolute)
    {
        rect.SetAnchor(target);
        rect.leftAnchor.Set(leftRelative, leftAbsolute);
        rect.rightAnchor.Set(rightRelative, rightAbsolute);
        rect.topAnchor.Set(topRelative, topAbsolute);
        rect.bottomAnchor.Set(bottomRelative, bottomAbsolute);
        rect.ResetAnchors();
        rect.UpdateAnchors();
    }

    /// <summary>
    /// Moves the root and every descendant widget so the root lands on rootDepth while keeping
    /// their relative offsets. For example, root 5 and child 7 with rootDepth 20 become 20 and 22.
    /// </summary>
    public static void UpdateDepthes(this UIWidget rootWidget, int rootDepth)
    {
        // Captured before the loop because the root comes first in the list and its depth changes
        // on the first iteration.
        var rootDepthOffset = rootWidget.depth;
        var widgets = new List<UIWidget> {rootWidget};
        widgets.AddRange(rootWidget.gameObject.SlowlyGetRecoursivelyAllObjectsByType<UIWidget>(true, false));
        foreach (var childWidget in widgets) {
            var rootDepthRelative = childWidget.depth - rootDepthOffset;
            childWidget.depth = rootDepth + rootDepthRelative;
        }
    }

    /// <summary>
    /// Puts the amount in the price field that matches the currency. Any currency other than GOLD
    /// or CASH throws.
    /// </summary>
    public static void ShowSingleCurrency(this Text text, int amount ,CurrencyType currency)
    {
        switch (currency) {
            case CurrencyType.GOLD:
                ShowSingleCurrency(text, new Price {PremiumAmount = amount}, currency);
                break;
            case CurrencyType.CASH:
                ShowSingleCurrency(text, new Price {Amount = amount}, currency);
                break;
            default:
                throw new ArgumentOutOfRangeException("currency", currency, null);
        }
    }

    public static void ShowSingleCurrency(this Text text, Price price, CurrencyType? forceCurrency = null)
    {
        if (price == null) {
            return;
        }
        if (forceCurrency == null) {
            // With no forced currency, a zero premium amount means cash. For example, Price {
            // Amount = 500 } shows as cash.
            forceCurrency = price.PremiumAmount == 0 ? CurrencyType.CASH : CurrencyType.GOLD;
        }
        switch (forceCurrency.Value) {
            case CurrencyType.GOLD:
                // The sign is written first so it precedes the currency symbol. For example, -1234
                // gold shows as "-№1,234" under an English culture. Math.Abs throws
                // OverflowException for int.MinValue.
                text.text = price.PremiumAmount < 0 ? "-" : string.Empty;
                text.text += "№" + string.Format("{0:n0}", Math.Abs(price.PremiumAmount));
                text.color = UiFormat.GOLD_COLOR;
                break;
            case CurrencyType.CASH:
                text.text = price.Amount < 0 ? "-" : string.Empty;
                text.text += "~" + string.Format("{0:n0}", Math.Abs(price.Amount));
                text.color = UiFormat.CASH_COLOR;
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Adds a PointerClick entry to the button's EventTrigger, creating the component if it is
    /// absent. Each call adds another entry, so calling it twice fires the callback twice per
    /// click.
    /// </summary>
    public static void AlwaysListenClick(this Button button, Action callback)
    {
        var trigger = button.GetComponent<EventTrigger>();
        if (trigger == null) {
            trigger = button.gameObject.AddComponent<EventTrigger>();
        }

        var e = new EventTrigger.TriggerEvent();
        e.AddListener(d => callback.Fire());

        trigger.triggers.Add(new EventTrigger.Entry {
            eventID = EventTriggerType.PointerClick,
            callback = e
        });
    }

    public static void FormatCpr(this Text text, int cpr)
    {
        // The sign is dropped; only the magnitude is shown.
        text.text = "^" + Mathf.Abs(cpr);
        text.color = UiFormat.CPR_COLOR;
    }

    public static void FixMultilineTexts(this GameObject gameObject, bool checkInvertedLang = true)
    {
        // Runs only for right-to-left languages unless the check is turned off. Because the
        // spacing is negated, a second call restores the original. Inactive children are included.
        if (checkInvertedLang && !Options.Language.IsRightToLeft()) {
            return;
        }
        var textFields = gameObject.GetComponentsInChildren<Text>(true);
        foreach (var field in textFields) {
            field.lineSpacing = -field.lineSpacing;
        }
    }

    public static void TurnOffAllToggles(this ToggleGroup toggleGroup)
    {
        // The group normally refuses to turn all toggles off, so switching off is allowed for the
        // loop and the old setting is restored afterwards.
        var allowSwitchOff = toggleGroup.allowSwitchOff;
        toggleGroup.allowSwitchOff = true;
        foreach (var toggle in toggleGroup.ActiveToggles()) {
            toggle.isOn = false;
        }
        toggleGroup.allowSwitchOff = allowSwitchOff;
    }

    /// <summary>
    /// Splits string by moments by NewLine's;
    /// </summary>
    public static List<string> SplitLargeText(this string content)
    {
        if (content == null) {
            return null;
        }

        // Thats for short string
        if (content.Length < 2800) {
            return new List<string> {content};
        }

        var result = new List<string>();
        var viewedIndex = 0;
        // Each chunk ends at the first newline found at least 2000 characters past its start, and
        // is capped at 2800 characters.
        var endLineIndex = 2000;

        while (viewedIndex < content.Length) {
            // The search starts at endLineIndex, so newlines inside the first 2000 characters of a
            // chunk are never used as break points.
            endLineIndex = content.IndexOf('\n', endLineIndex);
            // Check if no NLs found in text (indexOf returns -1)
            // or that longPart - viewedIndex less than 2800
            if (endLineIndex == -1 || endLineIndex > viewedIndex + 2800) {
                endLineIndex = viewedIndex + 2800;
            }
            endLineIndex = Mathf.Clamp(endLineIndex, 0, content.Length);

            // Getting new part
            var part = content.Substring(viewedIndex, endLineIndex - viewedIndex);
            result.Add(part);

            // For avoiding NL's on view start
            if (endLineIndex != content.Length && content[endLineIndex] == '\n') {
                viewedIndex = endLineIndex + 1;
            } else {
                viewedIndex = endLineIndex;
            }
            // Setting new length
            endLineIndex = Mathf.Clamp(viewedIndex + 2000, 0, content.Length);
        }

        return result;
    }

    public static void SwitchSilently(this Toggle t, bool isOn)
    {
        var eventHandler = t.onValueChanged; // cache else unity removes all events
        // An empty event is swapped in so setting isOn triggers none of the saved listeners, then
        // the saved event is restored.
        t.onValueChanged = new Toggle.ToggleEvent();
        t.isOn = isOn;
        t.onValueChanged = eventHandler;

        // Objects tied to the toggle are still updated with the new state.
        var canvasToggled = t.GetComponent<CanvasToggledObjects>();
        if (canvasToggled != null) {
            canvasToggled.UpdateObjects(isOn);
        }
    }

    /// <summary>
    /// The NumericString is updated and then formats the text. The double overload below works the
    /// same way.
    /// </summary>
    public static void SetNumber(this Text text, NumericString str, long val)
    {
        str.SetValue(val);
        text.text = str.ToString();
    }
    
    public static void SetNumber(this Text text, NumericString str, double val)
    {
        str.SetValue(val);
        text.text = str.ToString();
    }
}
