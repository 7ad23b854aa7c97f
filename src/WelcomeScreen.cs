/*
 * Drives the welcome screen in the garage. On start it frames the camera, shows the Facebook and
 * Google buttons only when they are available, and sets the top panel by whether a profile exists.
 * It then shows either the tutorial car or the player's current car, hiding the loading view once
 * that car is shown. Button handlers open the loading tips view, whose callback starts
 * registration or a social login. Facebook login sets the dispatcher's OnPauseDisabled flag;
 * OnLoggedIn and the failure handler clear it, and CheckState clears it if it is still set one
 * second after the app resumes.
 */
using EVTELIX;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class WelcomeScreen : PlanimatedScreen
{
	[Inject]
	private LoginManager loginManager;

	[Inject]
	private GameCenterManager gcManager;

	[Inject]
	private OfflineTestCarManager testCarManager;

	[Inject]
	private EnvironmentManager environmentManager;

	[Inject]
	private GooglePlusLoginHelper googlePlusLoginHelper;

	[Inject]
	private ApplicationEventDispatcher applicationEventDispatcher;

	[Inject]
	private Client client;

	[SerializeField]
	private OfflineTestCarManager.TestPlayerCar tutorialCar;

	[SerializeField]
	private Text playersOnlineLabel;

	[SerializeField]
	private GameObject facebookButton;

	[SerializeField]
	private GameObject googleButton;

	[Inject]
	private CarFactory carFactory;

	[Inject]
	private OfflineCarFactory offlineCarFactory;

	[SerializeField]
	private Vector2 cameraFovCenter = new Vector2(0.31f, 0.5f);

	[SerializeField]
	private float fov = 50f;

	[SerializeField]
	private float cameraDistance = 6f;

	[SerializeField]
	private float cameraPolarAngle = 6f;

	protected override void OnStart()
	{
		base.OnStart();
		GarageEnvironment garageEnvironment = environmentManager.GetGarageEnvironment<GarageEnvironment>();
		garageEnvironment.cameraMover.SetDesired(cameraDistance, cameraPolarAngle, fov, cameraFovCenter);
		facebookButton.SetActive(systemTools.IsFBEnabled);
		googleButton.SetActive(googlePlusLoginHelper.IsGooglePlayAvailable());
		if (settings.Profile != null)
		{
			playersOnlineLabel.text = settings.UsersOnline.ToString("0");
		}
		else
		{
			playersOnlineLabel.transform.parent.gameObject.SetActive(false);
		}
		// With no profile the panel is None. A rejected privacy policy forces None even when a
		// profile exists. Both are set before UpdatePanel receives this screen.
		topPanelType = ((settings.Profile == null) ? TopPanel.TopPanelType.None : TopPanel.TopPanelType.StatusAndBalance);
		if (loginManager.PrivacyPolicyRejected)
		{
			topPanelType = TopPanel.TopPanelType.None;
		}
		uiManager.TopPanel.UpdatePanel(this);
		// If a car is already on display, it is kept and loading hides at once. Otherwise the
		// camera snaps to its target, and loading hides only in the callback after the new car is
		// shown.
		if (garageEnvironment.CurrentCar == null)
		{
			garageEnvironment.cameraMover.InstantDesired();
			// The tutorial car is used when there is no profile or the profile has no current car.
			if (settings.Profile == null || settings.Profile.PlayerCars.CurrentCar == null)
			{
				garageEnvironment.ShowOfflineCar(testCarManager.CreateTutorialCar(tutorialCar), delegate
				{
					uiManager.Loading.Hide();
				});
			}
			else
			{
				garageEnvironment.ShowPlayerCar(settings.Profile.PlayerCars.CurrentCar, delegate
				{
					uiManager.Loading.Hide();
				});
			}
		}
		else
		{
			uiManager.Loading.Hide();
		}
	}

	public override void OnBackPressed()
	{
		// With no profile, back does nothing. A valid session opens the profile screen on its edit
		// tab, and an invalid one logs the active profile in again.
		if (settings.Profile != null)
		{
			if (client.IsSessionValid(settings.Profile.Id))
			{
				uiManager.LoadScene<ProfileScreen>(SceneName.Lobby, delegate(ProfileScreen profileScreen)
				{
					profileScreen.Init(ProfileScreen.StartingTab.ProfileEditSwitch);
				});
			}
			else
			{
				loginManager.LoginActiveProfile();
			}
		}
	}

	public void NewPlayer()
	{
		// Only a Game Center linked profile with an authenticated Game Center gets the
		// confirmation. Its first action goes on to register a new player, and its second keeps
		// the existing profile.
		if (settings.Profile != null && settings.Profile.IsConnectedToGameCenter && gcManager.IsAuthenticated)
		{
			ChangeCurrentUserPopup(settings.Profile.Username, ((CarClassLevel)settings.Profile.License).ToString(), "buttonLabelNewPlayer", delegate
			{
				uiManager.Loading.ShowLoadingTips(OnNewPlayerLoadingViewShown);
			}, delegate
			{
				loginManager.LoginActiveProfile();
			});
		}
		else
		{
			uiManager.Loading.ShowLoadingTips(OnNewPlayerLoadingViewShown);
		}
	}

	private void OnNewPlayerLoadingViewShown()
	{
		// An existing profile always registers through the login manager. Game Center registration
		// is used only when there is no profile and Game Center is authenticated.
		if (settings != null && settings.Profile != null)
		{
			loginManager.RegisterPlayerAndLogin();
		}
		else if (gcManager.IsAuthenticated)
		{
			gcManager.RegisterNewPlayer();
		}
		else
		{
			loginManager.RegisterPlayerAndLogin();
		}
	}

	public void LoginExistingAccount()
	{
		CloseScreen(delegate
		{
			uiManager.Open<SignInScreen>();
		});
	}

	/// <summary>
	/// The login delegate receives a success callback and a failure callback. OnPauseDisabled stays
	/// true until one of them or CheckState resets it.
	/// </summary>
	private void LoginToSocial(Action<Action<bool>, Action> login)
	{
		applicationEventDispatcher.OnPauseDisabled = true;
		uiManager.Loading.ShowLoadingTips(delegate
		{
			login(OnLoggedIn, OnFacebookLoginFailure);
		});
	}

	/// <summary>
	/// The cancel label ("buttonLoad1") is paired with onLoginUser, and the ok label
	/// ("buttonPlayAs1") with onStayExistingUser.
	/// </summary>
	private void ChangeCurrentUserPopup(string currentPlayerName, string currentLicense, string loginMethodKey, Action onLoginUser, Action onStayExistingUser)
	{
		string message = "labelGCChangeOrLoad".Localize(currentPlayerName, currentLicense, loginMethodKey.Localize());
		string okButtonLabel = "buttonPlayAs1".Localize(currentPlayerName);
		string cancelButtonLabel = "buttonLoad1".Localize(loginMethodKey.Localize());
		uiManager.Alert.Confirm(message, cancelButtonLabel, onLoginUser, okButtonLabel, onStayExistingUser);
	}

	public void LoginFacebook()
	{
		LoginToSocial(loginManager.LoginFacebook);
	}

	private void OnFacebookLoginFailure()
	{
		applicationEventDispatcher.OnPauseDisabled = false;
		uiManager.Loading.Hide();
	}

	/// <summary>
	/// Unlike Facebook, this path leaves OnPauseDisabled untouched, and its failure only hides the
	/// loading view.
	/// </summary>
	public void LoginGooglePlus()
	{
		uiManager.Loading.ShowLoadingTips(delegate
		{
			loginManager.LoginGoogle(OnLoggedIn, delegate
			{
				uiManager.Loading.Hide();
			});
		});
	}

	private void OnLoggedIn(bool newProfile)
	{
		applicationEventDispatcher.OnPauseDisabled = false;
		loginManager.LoadCurrentScene();
	}

	private void ConnectToGameCenter(bool newProfile)
	{
		// Game Center connects only when it is authenticated and the profile list is non-null but
		// empty. In every other case OnLoggedIn runs directly.
		if (gcManager.IsAuthenticated && settings.Profiles != null && !settings.Profiles.Any())
		{
			gcManager.Connect(delegate
			{
				OnLoggedIn(newProfile);
			});
		}
		else
		{
			OnLoggedIn(newProfile);
		}
	}

	public void StartGame()
	{
		uiManager.LoadScene(SceneName.Lobby);
	}

	private void OnApplicationPause(bool pause)
	{
		if (!pause)
		{
			StartCoroutine(CheckState());
		}
	}

	private IEnumerator CheckState()
	{
		// If the flag is still set after the one-second wait, no login callback has cleared it.
		// The flag is then reset and the loading view hidden.
		yield return new WaitForSeconds(1f);
		if (applicationEventDispatcher.OnPauseDisabled)
		{
			applicationEventDispatcher.OnPauseDisabled = false;
			uiManager.Loading.Hide();
		}
	}
}
