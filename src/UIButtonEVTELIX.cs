/*
 * Bind looks up a command in the data context at Path and, failing that, a matching method on a
 * parent view model, wrapped as an Action. Every press goes through SimulatePress. When the button
 * is disabled or the content is locked, it shows the lock message on press down and returns;
 * otherwise it invokes the command on release. SetEnabled changes the enabled flag, dims or
 * restores child widgets, and refreshes the lock sprite through OnChange.
 */
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

// NGUI button bound to a command of its data context by Path. A disabled or not yet unlocked
// button runs no command; pressing it shows its lock message as a ticker or an alert.
[RequireComponent(typeof(BoxCollider))]
public class UIButtonEVTELIX : NguiBinding
{
    [Inject] private UIManager uiManager;
    [Inject] private TickersManager tickersManager;
    [Inject] private Settings settings;

    public string lockMessageLocalizationKey = string.Empty;
    public bool lockMessageTicker;

    [SerializeField] private bool needsUnlock;
    [SerializeField] private UnlockableContent unlockableContent;
    [SerializeField] private UISprite lockSprite;
    [SerializeField] private bool changeAlphaIfDisabled = true;

    private bool buttonEnabled = true;
    private Delegate command;

    public bool IsEnabled
    {
        get { return buttonEnabled; }
    }

    public bool GameUnLocked
    {
        // The content counts as unlocked when no unlock is needed or no profile is loaded yet;
        // only otherwise is the profile's lock list asked.
        get { return !needsUnlock || settings.Profile == null || settings.Profile.Locks.IsUnlocked(unlockableContent); }
    }

    public override void Awake()
    {
        base.Awake();
        DependencyInjector.Inject(this);
    }

    protected override void Bind()
    {
        var context = GetContext(Path);
        command = context != null ? context.FindCommand(Path, this) : null;
        if (command == null)
        {
            // A view model with no data context answers the commands it declares by name.
            var viewModel = GetComponentInParent<DeprecatedViewModelAbstract>();
            var method = viewModel != null ? viewModel.FindCommand(Path) : null;
            if (method != null)
            {
                // The method is bound to that view model instance and must fit Action, with no
                // parameters and no return value.
                command = Delegate.CreateDelegate(typeof(Action), viewModel, method);
            }
        }
    }

    protected override void Unbind()
    {
        command = null;
    }

    protected override void OnChange()
    {
        if (lockSprite != null)
        {
            // The lock sprite shows for either a disabled button or locked content.
            lockSprite.gameObject.SetActive(!buttonEnabled || !GameUnLocked);
        }
    }

    public void FireOnChange()
    {
        OnChange();
    }

    private void OnPress(bool isPressed)
    {
        SimulatePress(isPressed);
    }

    public void SimulatePress(bool isPressed)
    {
        if (!buttonEnabled || !GameUnLocked)
        {
            // The message shows on press down only, so one tap gives one message.
            if (isPressed && !string.IsNullOrEmpty(lockMessageLocalizationKey))
            {
                if (lockMessageTicker)
                    tickersManager.ShowMessage(lockMessageLocalizationKey);
                else
                    uiManager.Alert.Message(lockMessageLocalizationKey, "buttonLabelOk", true);
            }
            return;
        }
        // The command runs on release and only while this component is enabled; DynamicInvoke
        // calls it with no arguments.
        if (!isPressed && enabled && command != null)
        {
            command.DynamicInvoke();
        }
    }

    // A non-null message replaces the lock message key; null keeps the current one.
    public void SetEnabled(bool value, string messageId = null)
    {
        if (messageId != null)
            lockMessageLocalizationKey = messageId;

        // Alpha changes only on a real change of state, so calling twice with the same value never
        // dims twice. E.g. alpha 1 becomes 0.25 when disabled and 1 again when re-enabled.
        if (value != buttonEnabled)
        {
            buttonEnabled = value;
            if (changeAlphaIfDisabled)
            {
                foreach (var widget in GetComponentsInChildren<UIWidget>(true))
                {
                    // The lock sprite keeps its alpha; inactive children are dimmed as well.
                    if (lockSprite == null || widget != lockSprite)
                        widget.alpha = value ? widget.alpha * 4 : widget.alpha / 4;
                }
            }
        }
        // The refresh runs even when nothing changed, so the lock sprite also follows a change in
        // the unlock state.
        OnChange();
    }
}
