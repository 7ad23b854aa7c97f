using EVTELIX;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup for editing the player's account. To restore a password the player types the login or
/// the e-mail of the account; the server mails the password and the popup says whether it did.
/// </summary>
public class ProfileEditPopupScreen : ScreenController
{
    public enum PopupMode
    {
        RestorePassword
    }

    [Inject]
    private PlayerManager playerManager;

    [SerializeField]
    private Text titleText;

    [SerializeField]
    private InputField loginOrEmailInput;

    [SerializeField]
    private Button confirmButton;

    public void Init(PopupMode mode)
    {
        // Titles are keyed by the mode, e.g. "labelProfileEditRestorePassword".
        titleText.text = ("labelProfileEdit" + mode).Localize();
        loginOrEmailInput.text = string.Empty;
        confirmButton.onClick.RemoveAllListeners();
        confirmButton.onClick.AddListener(OnConfirmPressed);
    }

    private void OnConfirmPressed()
    {
        var loginOrEmail = loginOrEmailInput.text.Trim();
        if (string.IsNullOrEmpty(loginOrEmail))
        {
            uiManager.Alert.Message("labelRestorePasswordEmpty", "buttonLabelOk", true);
            return;
        }

        playerManager.PasswordRecovery(loginOrEmail, delegate(bool emailSent)
        {
            uiManager.Alert.Message(emailSent ? "labelRestorePasswordEmailSent" : "labelRestorePasswordNotFound", "buttonLabelOk", true);
            if (emailSent)
            {
                CloseScreen();
            }
        });
    }
}
