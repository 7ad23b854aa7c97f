/*
 * Adapts the base screen controller to an NGUI panel. It caches the required UIPanel, fades with
 * TweenAlpha, and refreshes gamepad navigation on show and hide only when a gamepad is present.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public abstract class NguiScreenController : ScreenController
{
    private UIPanel panel;

    protected override void Awake()
    {
        // The panel is assigned before base.Awake runs, so it is already available to anything
        // that runs during that call.
        panel = GetComponent<UIPanel>();
        base.Awake();
    }

    protected override void SetAlphaZero()
    {
        panel.alpha = 0f;
    }

    protected override void CrossFadeAlpha(float from, float to, Action callback)
    {
        // The finish handler is one-shot, so each fade invokes callback once.
        TweenAlpha.Begin(gameObject, DEFAULT_ANIMATION_DURATION, to, from)
            .SetOneShotOnFinished(() => callback());
    }

    protected override void GamepadNavigationShown()
    {
        if (!systemTools.IsGamepadPresent())
            return;

        NGUINavigationRoot.Instance.UpdateNavigation(this);
    }

    protected override void GamepadNavigationHidden()
    {
        if (!systemTools.IsGamepadPresent())
            return;

        NGUINavigationRoot.Instance.UpdateNavigation(this);
    }

    /// <summary>
    /// Left empty: NGUI screens get no multiline text adjustment.
    /// </summary>
    protected override void FixMultilineTexts()
    {
    }
}
