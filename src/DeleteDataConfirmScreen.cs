/*
 * Asks the player to type a localized confirmation phrase, then sends a user-delete request and,
 * when it answers, removes the local profile. If other profiles remain, the last one becomes
 * active and is logged in after an alert is closed; otherwise all profiles are cleared and the
 * welcome screen loads. Both paths save settings first, then clear the session behind a loading
 * screen.
 */
using EVTELIX;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Profile = EVTELIX.Profile;

public class DeleteDataConfirmScreen : PlanimatedScreen
{
    [Inject]
    Client client;
    [Inject]
    PlayerManager playerManager;
    [Inject]
    GameEventManager gameEventManager;
    [Inject]
    LoginManager loginManager;
    [Inject]
    TickersManager tickersManager;
    [SerializeField]
    InputField captureInputField;
    [SerializeField]
    GameObject incorrectCaptureInputHint;
    [SerializeField]
    Text CaptureText;

    void OnEnable()
    {
        CaptureText.text = "labelPrivacyCaptureText".Localize("labelPrivacyCapture".Localize());
    }
    public void Accept()
    {
        // Read before the request so the reply callback removes and names the profile that was
        // active when the player confirmed, not whatever settings.Profile holds later.
        long profileId = settings.Profile.Id;
        string userName = settings.Profile.Username;
        if (IsInputCorrect())
        {
            client.Send<DeleteUserRequest, DeleteUserResponse>(Operation.USER_DELETE, new DeleteUserRequest(), delegate
            {
                OnDataDeleted(profileId, userName);
            });
        }
        else
        {
            incorrectCaptureInputHint.SetActive(true);
        }
    }

    public void Decline()
    {
        CloseScreen();
    }

    bool IsInputCorrect()
    {
        // Exact, case-sensitive match against the same localized phrase that OnEnable puts into
        // the instructions; extra spaces fail.
        return captureInputField.text == "labelPrivacyCapture".Localize();
    }

    void OnDataDeleted(long profileId, string userName)
    {
        settings.RemoveProfile(profileId);
        if (settings.ProfilesCount > 0)
        {
            LoadPrevProfile(userName);
        }
        else
        {
            OpenWelcomeScreen();
        }
    }

    void LoadPrevProfile(string userName)
    {
        // Last() takes the final remaining profile; the caller checked ProfilesCount > 0, so the
        // list is not empty.
        Profile profile = settings.Profiles.Last();
        settings.Profile = profile;
        PersistData();
        uiManager.Alert.Message("labelDataDeleted".Localize(userName, profile.Username), "buttonLabelOk");
        // The session is torn down only after the player dismisses the alert, and events are
        // cleared before the new active profile logs in.
        uiManager.Alert.OnClosed += delegate
        {
            ClearSession(delegate
            {
                gameEventManager.ClearEvents();
                loginManager.LoginActiveProfile();
            });
        };
    }

    void OpenWelcomeScreen()
    {
        settings.ClearProfiles();
        PersistData();
        ClearSession(delegate
        {
            uiManager.LoadScene<WelcomeScreen>(SceneName.Garage);
        });
    }

    void ClearSession(Action callback)
    {
        uiManager.Loading.ShowLoadingTips(delegate
        {
            playerManager.InvalidateActiveSession();
            playerManager.LogoutFromFacebook();
            callback.Fire();
        });
    }

    void PersistData()
    {
        settings.Persist();
        settings.Persist();
        settings.UpdateProfilesBackup();
        settings.UpdateProfilesBackup();
    }
}
