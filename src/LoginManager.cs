/*
 * Drives the ways a player signs in: a generated-password registration, the stored profile,
 * username and password, Facebook, Google and Game Center. Each path builds a LoginRequest and
 * passes Client.Login a success callback, a failure callback and OnPrivacyPolicyError, which shows
 * the privacy screen and resends the same request once the player agrees. Success makes a Profile
 * active in Settings, syncs it through PlayerManager and runs OnPlayerSync; paths through
 * OnLoginSuccess also load the garage or lobby before raising OnPlayerLoggedIn. Failures reach the
 * caller's callback or OnFail.
 */
using Facebook.Unity;
using EVTELIX;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.Util;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Profile = EVTELIX.Profile;

public class LoginManager
{
    [Inject]
    protected Settings Settings;

    [Inject]
    protected UIManager UiManager;

    [Inject]
    protected PlayerManager PlayerManager;

    /// <summary>
    /// Used only by the privacy-policy flow; UiManager serves scene loads and alerts.
    /// </summary>
    [Inject]
    UIManager uiManager;

    [Inject]
    Client client;

    [Inject]
    SystemTools systemTools;

    [Inject]
    FacebookClient facebookClient;

    [Inject]
    TickersManager tickersManager;

    [Inject]
    AchievementsManager achievementsManager;

    [Inject]
    NotificationManager notificationManager;

    [Inject]
    GooglePlusLoginHelper googlePlusLoginHelper;

    [Inject]
    InAppPurchaseManager inAppPurchaseManager;
    
    public event System.Action OnPlayerLoggedIn;
    /// <summary>
    /// Set by OnPrivacyRejected and cleared at the start of OnLoginSuccess and
    /// OnSocialLoginSuccess.
    /// </summary>
    public bool PrivacyPolicyRejected { get; private set; }

    public virtual void RegisterPlayerAndLogin(System.Action onSuccess = null)
    {
        Log.ReleaseInfo("Register and Login");
        
        // Only a generated password is set, with no user id or username; the timestamp of 0 is
        // replaced with Settings.PrivacyPolicy.Timestamp only after the player agrees in
        // OnPrivacyPolicyError.
        LoginRequest loginRequest = new LoginRequest
        {
            Password = Password.GeneratePassword(),
            PrivacyPolicyTimestamp = 0
        };
        
        client.Login(loginRequest, (userId, hash, newProfile, version) =>
        {
            OnLoginSuccess(onSuccess);
        }, OnFail, OnPrivacyPolicyError);
    }

    public virtual void LoginActiveProfile()
    {
        // With no stored profile there are no credentials to send, so the race tutorial loads
        // instead.
        if (Settings.Profile == null)
        {
            UiManager.LoadRaceTutorial();
            return;
        }

        Log.ReleaseInfoFormat("id = {0}", Settings.Profile.Id);

        LoginRequest loginRequest = new LoginRequest
        {
            UserId = Settings.Profile.Id,
            Password = Settings.Profile.PasswordHash,
            PrivacyPolicyTimestamp = Settings.Profile.PrivacyPolicyAgreementTimestamp
        };
        
        client.Login(loginRequest, (userId, hash, newProfile, version) =>
        {
            OnLoginSuccess();
        }, exception =>
        {
            OnFail();
        }, OnPrivacyPolicyError);
    }

    public virtual void LoginExistingProfile(string username, string password, System.Action onSuccess, System.Action<System.Exception> onFailure)
    {
        Log.ReleaseInfoFormat("username = {0}", username);
        LoginRequest loginRequest = new LoginRequest
        {
            UsernameOrEmail = username,
            Password = password.HashPassword(),
            PrivacyPolicyTimestamp = 0
        };
        client.Login(loginRequest, (userId, hash, newProfile, version) =>
        {
            // A profile already stored for the returned user id is reused, else a new one is made;
            // it must be active before OnLoginSuccess because LoadCurrentScene reads
            // Settings.Profile.PlayerCars.
            Profile profile = Settings.GetProfile(userId) ?? new Profile(Settings, userId);

            profile.PasswordHash = hash;
            Settings.Profile = profile;
            OnLoginSuccess(onSuccess);
        }, onFailure, OnPrivacyPolicyError);
    }

    public void LoadCurrentScene(System.Action onDone = null)
    {
        // Settings.Profile must already be set. Once the store is initialized, onDone runs first,
        // then zero cars leads to the garage with FirstCarController and any other count to the
        // lobby.
        inAppPurchaseManager.InitializeStore(() =>
        {
            onDone.Fire();
            if (Settings.Profile.PlayerCars.Count == 0)
            {
                UiManager.LoadScene<FirstCarController>(SceneName.Garage);
            }
            else
            {
                UiManager.LoadScene<LobbyScreen>(SceneName.Lobby);
            }
        });
    }

    /// <summary>
    /// Order is Sync, OnPlayerSync, then LoadCurrentScene, whose store callback fires onSuccess and
    /// OnPlayerLoggedIn before the scene is chosen; a Sync failure goes to OnFail.
    /// </summary>
    void OnLoginSuccess(System.Action onSuccess = null)
    {
        PrivacyPolicyRejected = false;
        PlayerManager.Sync(() =>
        {
            OnPlayerSync();

            LoadCurrentScene(() =>
            {
                onSuccess.Fire();
                OnPlayerLoggedIn.Fire();
            });
        }, OnFail);
    }

    void OnPlayerSync()
    {
        notificationManager.CacheAlreadyScheduled();
        notificationManager.PausePendingNotifications();
        // The gamepad warning appears only when neither a mouse or touchscreen nor a gamepad is
        // found.
        if (!systemTools.IsMouseOrTouchscreenPresent() && !systemTools.IsGamepadPresent())
        {
            tickersManager.ShowMessage("errorGamepadNotFound");
        }
    }

    void InitProfile(Profile prof, byte[] hash)
    {
        prof.PasswordHash = hash;
        Settings.Profile = prof;
    }

    public void LoginFacebook(System.Action<bool> onSuccess, System.Action onFailure)
    {
        facebookClient.Login((token, facebookId) =>
        {
            Log.ReleaseInfoFormat("facebookId = {0}", facebookId);

            LoginRequest loginRequest = new LoginRequest
            {
                FacebookAccessToken = token,
                PrivacyPolicyTimestamp = 0
            };
            
            client.Login(loginRequest, (userId, hash, newProfile, version) =>
            {
                OnSocialLoginSuccess(userId, hash, newProfile, version, onSuccess);
            }, (ex) =>
            {
                // A server-side failure also logs out of Facebook before onFailure runs.
                facebookClient.Logout();
                onFailure.Fire();
            }, OnPrivacyPolicyError);
        });
    }

    public void LoginGoogle(System.Action<bool> onSuccess, System.Action onLoginFailure)
    {
        googlePlusLoginHelper.LaunchAccountPicker(true, (okPressed, googleId, token) =>
        {
            // Cancelling the picker reports failure without contacting the server.
            if (!okPressed)
            {
                onLoginFailure.Invoke();
                return;
            }
            
            Log.ReleaseInfoFormat("googleId = {0}", googleId);

            LoginRequest loginRequest = new LoginRequest
            {
                GoogleIdToken = token,
                PrivacyPolicyTimestamp = 0
            };
            client.Login(loginRequest, (userId, hash, newProfile, version) =>
            {
                OnSocialLoginSuccess(userId, hash, newProfile, version, onSuccess);
                // Written after OnSocialLoginSuccess has made the profile active, so the Google id
                // lands on that profile.
                if (Settings.Profile != null) Settings.Profile.GoogleId = googleId;
            }, OnFail, OnPrivacyPolicyError);
        }, onLoginFailure);
    }

    /// <summary>
    /// Unlike OnLoginSuccess, no scene is loaded and Sync gets no failure callback; after Sync the
    /// caller learns through onSuccess whether the server reported a new player.
    /// </summary>
    void OnSocialLoginSuccess(long userId, byte[] hash, bool newPlayer, string version, System.Action<bool> onSuccess)
    {
        PrivacyPolicyRejected = false;
        
        Profile profile = Settings.GetProfile(userId) ?? new Profile(Settings, userId);
        profile.PasswordHash = hash;
        Settings.Profile = profile;
        PlayerManager.Sync(() =>
        {
            OnPlayerSync();
            onSuccess.Invoke(newPlayer);
            OnPlayerLoggedIn.Fire();
        });
    }

    public void RegisterNewGameCenterPlayer(GameCenterIdentityVerification param, System.Action<bool> callback)
    {
        LoginRequest loginRequest = new LoginRequest
        {
            GameCenterIdentityVerification = param,
            PrivacyPolicyTimestamp = 0
        };
        
        client.Login(loginRequest, (userId, hash, newProfile, version) =>
        {
            // A new Profile is always built here even if one is stored; OnLoginSuccess then syncs
            // again and loads the scene before reporting true.
            Profile profile = new Profile(Settings, userId) {Id = userId};
            InitProfile(profile, hash);
            PlayerManager.Sync(
                () =>
                {
                    OnLoginSuccess(() => { callback.Fire(true); });
                }, ex => { callback.Fire(false); });
        }, (ex) => callback.Fire(false), OnPrivacyPolicyError);
    }

    /// <summary>
    /// The callback receives Error from either failure path, or GameCenterIdIsFree or
    /// ProfileLoggedInSettings from OnGameCenterLoginSuccess.
    /// </summary>
    public void LoginGameCenter(GameCenterIdentityVerification param, System.Action<GCLoginResult> callback)
    {
        LoginRequest loginRequest = new LoginRequest
        {
            PrivacyPolicyTimestamp = 0,
            DoNotCreateNewProfile = true,
            GameCenterIdentityVerification = param
        };

        client.Login(loginRequest, (userId, hash, newProfile, version) =>
        {
            OnGameCenterLoginSuccess(userId, hash, newProfile, version, callback);
        }, (ex) =>
        {
            Log.ReleaseInfo("Login failed");
            callback.Fire(GCLoginResult.Error);
        }, OnPrivacyPolicyError);
    }

	void OnGameCenterLoginSuccess(long userId, byte[] hash, bool newProfile, string version, System.Action<GCLoginResult> callback)
	{
		Log.ReleaseInfoFormat("Client logged in with GC " + userId + "\t new profile " + newProfile);
		if (newProfile) //profile not exist in server, so we don't need send this new profile to server onstead of login
		{
			callback.Fire(GCLoginResult.GameCenterIdIsFree);
		}
		else
		{
			// A newly built profile takes its GameCenterId from the local Social user; a stored
			// one keeps its own.
			Profile prof = Settings.GetProfile(userId) ?? new Profile(Settings, userId) {Id = userId, GameCenterId = Social.localUser.id};
			InitProfile(prof, hash);
			PlayerManager.Sync(() =>
			{
				Log.ReleaseInfo("Sync success");
				// Achievements sync after the player sync and before OnPlayerSync and the
				// callback; this path loads no scene.
				achievementsManager.SyncAchievs(() =>
				{
					OnPlayerSync();
					callback.Fire(GCLoginResult.ProfileLoggedInSettings);
					OnPlayerLoggedIn.Fire();
				});
			}, (ex) =>
			{
				Log.ReleaseInfo("Sync failed");
				callback.Fire(GCLoginResult.Error);
			});
		}
	}

    protected void OnPrivacyPolicyError(LoginRequest loginRequest, System.Action<long, byte[], bool, string> onLoginSuccess, System.Action<System.Exception> onLoginFailure)
    {
        // While the privacy screen is open, a further policy error returns without calling any of
        // that request's callbacks.
        if (uiManager.GetScreen<PrivacyPolicyScreen>() != null)
        {
            return;
        }
        
        PrivacyPolicyScreen privacyScreen = uiManager.Open<PrivacyPolicyScreen>();
        privacyScreen.OnDeclined += OnPrivacyRejected;
        // Agreeing stamps the same request with the current policy timestamp and resends it, after
        // the loading tips, with the original callbacks; passing OnPrivacyPolicyError again lets
        // another policy error reopen the screen.
        privacyScreen.OnAgreed += () =>
        {
            Log.ReleaseInfo("Privacy Policy Agreed");
            loginRequest.PrivacyPolicyTimestamp = Settings.PrivacyPolicy.Timestamp;
            uiManager.Loading.ShowLoadingTips(() =>
            {
                privacyScreen.CloseScreen();
                client.Login(loginRequest, onLoginSuccess, onLoginFailure, OnPrivacyPolicyError);
            });
        };
    }

    void OnPrivacyRejected()
    {
        PrivacyPolicyRejected = true;
        UiManager.LoadScene<WelcomeScreen>(SceneName.Garage);
    }

    protected void OnFail(System.Exception fail = null)
    {
        // No alert is opened here; the return to the welcome screen waits for the current alert to
        // close, and the exception is ignored.
        UiManager.Alert.OnClosed += () =>
        {
            UiManager.LoadScene<WelcomeScreen>(SceneName.Garage);            
        };
    }
}
