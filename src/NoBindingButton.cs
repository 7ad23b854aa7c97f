/*
 * Runs an NGUI press button that has no data binding. Pressing plays a sound, paints a three-point
 * gradient and runs delegate lists. Releasing runs one of two lists depending on whether the
 * pointer is still on the button, and a drag in a parent list or an own scroll view can suppress
 * the release. When disabled, the button runs onDisabledClick and can show a localized lock
 * message as a ticker or an alert. Disabling also shows a lock sprite and quarters the alpha of
 * child widgets.
 */
using System.Collections.Generic;
using NguiLayouts.Lists;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class NoBindingButton : MonoBehaviour
{
    private static Color DefaultColorNormalBack = new Color32(14, 14, 14, 255);
    private static Color DefaultColorPressedBackFirstAndThird = new Color32(124, 142, 148, 255);
    private static Color DefaultColorPressedBackSecond = new Color32(82, 164, 191, 255);
    /// <summary>
    /// Points at the button between its press and a release that reaches the delegates. A release
    /// skipped because of a drag leaves it set.
    /// </summary>
    public static NoBindingButton Current;

    [InjectAttribute]
    private UIManager uiManager;

    [InjectAttribute]
    private SystemTools systemTools;

    [InjectAttribute]
    private TickersManager tickersManager;

    [SerializeField]
    [Range(0f, 1f)]
    private float volume = 1f;

    [SerializeField]
    [Range(0f, 2f)]
    private float pitch = 1f;

    [SerializeField]
    private AudioClip buttonSound;

    [SerializeField]
    private Color colorNormalBack = DefaultColorNormalBack;

    [SerializeField]
    private Color colorPressedBackFirstAndThird = DefaultColorPressedBackFirstAndThird;

    [SerializeField]
    private Color colorPressedBackSecond = DefaultColorPressedBackSecond;

    [SerializeField]
    private Color colorDisabled = DefaultColorNormalBack;

    [SerializeField]
    private UISprite background;

    [SerializeField]
    private UISprite lockSprite;

    [SerializeField]
    private bool changeAlphaIfDisabled = true;

    [SerializeField]
    private bool useDisabledColor;

    [SerializeField]
    private string lockMessageLocalizationKey = string.Empty;

    [SerializeField]
    private bool checkListLayoutDrag;

    [SerializeField]
    private bool lockMessageTicker;

    [SerializeField]
    private NguiLayouts.NguiLayout layoutToUpdate;

    [SerializeField]
    private bool playSoundWhenDisabled;
    public List<EventDelegate> onPressDelegates = new List<EventDelegate>();
    public List<EventDelegate> onUnFocusedUnPressDelegates = new List<EventDelegate>();
    public List<EventDelegate> onAfterAnimationClick = new List<EventDelegate>();
    public List<EventDelegate> onDisabledClick = new List<EventDelegate>();
    /// <summary>
    /// Set only by OnEnable, and only to the first button enabled while it is null.
    /// </summary>
    private static NoBindingButton selectedButton;
    /// <summary>
    /// Separate from MonoBehaviour.enabled. This flag picks the disabled-click path, while enabled
    /// stops all handling.
    /// </summary>
    private bool buttonEnabled = true;
    private Collider cachedCollider;

    private bool dragged;

    /// <summary>
    /// Cached in Awake, so a button moved under a list later keeps its old value.
    /// </summary>
    private bool hasParentListLayout;

    public bool IsEnabled
    {
        get
        {
            return buttonEnabled;
        }
    }

    public bool IsHighlighted
    {
        get
        {
            return background != null && background.IsGradiented();
        }
    }

    private NguiLayoutListAbstract ParentListLayout
    {
        get
        {
            return GetComponentInParent<NguiLayoutListAbstract>();
        }
    }

    private UIScrollView SelfScrollView
    {
        get
        {
            return GetComponentWrapper.GetComponentUsingCache<UIScrollView>(gameObject);
        }
    }

    #region MonoBehaviour methods

    private void Awake()
    {
        DependencyInjector.Inject(this);

        hasParentListLayout = ParentListLayout != null;
        cachedCollider = GetComponent<Collider>();
    }

    private void OnEnable()
    {
        DependencyInjector.Inject(this);

        if (selectedButton == null)
            selectedButton = this;
    }

    private void OnPress(bool isPressed)
    {
        // A release counts as a click only if NGUI's last hit is this collider. Releasing
        // elsewhere runs onUnFocusedUnPressDelegates instead.
        OnPress(isPressed, UICamera.lastHit.collider == cachedCollider);
    }

    private void OnPress(bool isPressed, bool dispatchAction)
    {
        if (!buttonEnabled)
        {
            // Runs on both press and release of a disabled button, but the sound and the lock
            // message come only on press.
            EventDelegate.Execute(onDisabledClick);

            if (isPressed && playSoundWhenDisabled)
                AudioTools.PlaySound(buttonSound, volume, pitch);

            if (string.IsNullOrEmpty(lockMessageLocalizationKey))
                return;

            if (!isPressed || string.IsNullOrEmpty(lockMessageLocalizationKey))
                return;

            // An unknown localization key shows nothing rather than a raw key.
            if (!lockMessageLocalizationKey.IsLocalizationKeyExists())
                return;

            if (lockMessageTicker)
                tickersManager.ShowMessage(lockMessageLocalizationKey);
            else
                uiManager.Alert.Message(lockMessageLocalizationKey, "buttonLabelOk", true);
        }
        else if (enabled)
        {
            SetState(isPressed, dispatchAction);
        }
    }

    #endregion

    public void SimulatePress()
    {
        // Press then release with dispatch, so onPressDelegates and then onAfterAnimationClick
        // run.
        OnPress(true, true);
        OnPress(false, true);
    }

    public void SimulatePress(bool press)
    {
        OnPress(press, true);
    }

    private void SetState(bool pressed)
    {
        // Without dispatch, a release runs onUnFocusedUnPressDelegates; Update uses this overload
        // to deselect.
        SetState(pressed, false);
    }

    private void SetState(bool pressed, bool dispatchAction)
    {
        if (!enabled)
            return;

        Current = this;

        if (pressed)
        {
            AudioTools.PlaySound(buttonSound, volume, pitch);
        }

        // The highlight is updated before the drag check, so a suppressed release still clears the
        // gradient.
        Highlight(pressed);

        if (pressed)
        {
            EventDelegate.Execute(onPressDelegates);
            // Resets drag tracking at each press, so only a drag during this press cancels the
            // release.
            dragged = false;
        }
        else
        {
            // A release after a drag in a list or scroll view runs no delegates.
            if (checkListLayoutDrag && dragged)
                return;

            Current = null;

            EventDelegate.Execute(dispatchAction ? onAfterAnimationClick : onUnFocusedUnPressDelegates);
        }
    }

    public void Highlight(bool pressed)
    {
        if (background == null)
            return;

        if (pressed)
        {
            background.SetGradiented(true, UIWidget.WidgetGradientType.Vertical3Points);
            background.color = colorPressedBackFirstAndThird;
            background.colorSecond = colorPressedBackSecond;
            background.colorThird = colorPressedBackFirstAndThird;
        }
        else
        {
            // Only the first colour is restored; colorSecond and colorThird keep their pressed
            // values while the gradient is off.
            background.SetGradiented(false, UIWidget.WidgetGradientType.Vertical2Points);
            background.color = colorNormalBack;
        }
    }

    private void Update()
    {
        // Clears a stuck highlight when no gamepad is present and no touch or left mouse button is
        // held. This covers a release that never reached OnPress.
        if (IsHighlighted && !systemTools.IsGamepadPresent())
        {
            var needDeselect = (systemTools.IsTouchscreenPresent() && Input.touchCount == 0) || (systemTools.IsMousePresent() && !Input.GetMouseButton(0));

            if (needDeselect)
                SetState(false);
        }

        if (!checkListLayoutDrag)
            return;

        if (hasParentListLayout)
        {
            // A parent list layout that is not the draggable kind never marks the button as
            // dragged.
            var draggablePanel = ParentListLayout as NguiLayoutListDraggableAbstract;
            if (draggablePanel != null)
            {
                if (draggablePanel.Dragging)
                    dragged = true;
            }
        }
        else
        {
            if (SelfScrollView.isDragging)
                dragged = true;
        }
    }

    public void DisableAndLock(string messageId = null)
    {
        SetEnabled(false, true, messageId);
    }

    public void SetEnabled(bool value, string messageId = null)
    {
        SetEnabled(value, false, messageId);
    }

    public void SetEnabled(bool value, bool lockButton, string messageId = null)
    {
        // A null id keeps the current lock message key; any other value replaces it.
        if (messageId != null)
            lockMessageLocalizationKey = messageId;

        if (lockSprite != null)
        {
            // The lock sprite and layout refresh run even when the state does not change.
            lockSprite.gameObject.SetActive(!value);
            if (layoutToUpdate != null)
                layoutToUpdate.ForceExecute();
        }

        // Returning on an unchanged state keeps the alpha change from compounding. Two disables in
        // a row would otherwise quarter the alpha twice.
        if (value == buttonEnabled)
            return;

        buttonEnabled = value;

        if (useDisabledColor && background != null)
        {
            if (buttonEnabled)
                Highlight(false);
            else
                background.color = colorDisabled;
        }

        if (changeAlphaIfDisabled)
        {
            var widgets = gameObject.SlowlyGetRecoursivelyAllObjectsByType<UIWidget>(true, false);
            foreach (var widget in widgets)
            {
                if (lockSprite == null || widget != lockSprite)
                    widget.alpha = value ? widget.alpha * 4 : widget.alpha / 4;
            }
        }
    }

    public NoBindingButton SetColorNormalBack(Color value)
    {
        // Takes effect the next time Highlight(false) runs; the background is not repainted here.
        colorNormalBack = value;
        return this;
    }

    public NoBindingButton SetColorDisabledBack(Color value)
    {
        colorDisabled = value;
        return this;
    }

    public void SetLockMessageTicker(bool value)
    {
        lockMessageTicker = value;
    }
}
