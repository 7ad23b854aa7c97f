using System;
using EVTELIX;

// The offline profile is made locally, so every login succeeds with it.
public class OfflineLoginManager : LoginManager
{
    public override void RegisterPlayerAndLogin(Action onSuccess = null)
    {
        onSuccess.Fire();
    }

    public override void LoginActiveProfile()
    {
        if (Settings.Profile == null)
        {
            UiManager.LoadRaceTutorial();
        }
    }

    public override void LoginExistingProfile(string username, string password, Action onSuccess, Action<Exception> onFailure)
    {
        Settings.Profile.Username = username;
        onSuccess.Fire();
    }
}
