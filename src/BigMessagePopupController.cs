/*
 * Shows a modal popup with a localized title, message and button, and runs an optional one-shot
 * callback when the button or the back action closes it. Init must run before the popup is used.
 */
using System;
using UnityEngine;

public class BigMessagePopupController : NguiScreenController
{
    [SerializeField]
    private UILabel title;
    [SerializeField]
    private UILabel button;
    [SerializeField]
    private UILabel message;

    private Action buttonPressedCallback;

    public override void OnBackPressed()
    {
        OnButtonPressed();
    }

    public void Init(string titleLocKey, string messageLocKey, string buttonLocKey, System.Action onButtonPressedCallback = null)
    {
        title.text = titleLocKey.Localize();
        button.text = buttonLocKey.Localize();
        message.text = messageLocKey.Localize();

        buttonPressedCallback = onButtonPressedCallback;
    }

    /// <summary>
    /// The callback is cleared after it runs, so a second press, or back plus button, calls it at
    /// most once. The screen closes whether or not a callback was set.
    /// </summary>
    public void OnButtonPressed()
    {
        if (buttonPressedCallback != null)
        {
            buttonPressedCallback();
            buttonPressedCallback = null;
        }
        
        CloseScreen();
    }
}
