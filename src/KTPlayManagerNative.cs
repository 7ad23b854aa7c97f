/*
 * Provides the active KTPlay integration. Init injects dependencies, keeps the KTPlay object
 * across scene loads, and routes SDK callbacks into the base events, music muting and the activity
 * flag. On each player login it signs into KTPlay with the profile's hidden id, pushes the name
 * and avatar, and preloads the "lobby" interstitial. Deep links open the shop, event, FAQ or
 * premium screens, but only while the lobby is idle.
 */
using UnityEngine;
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine.SceneManagement;

public class KTPlayManagerNative : KTPlayManager
{
	[Inject]
	private Settings settings;
	[Inject]
	private UIManager uiManager;
	[Inject]
	private ShopFilter shopFilter;
	[Inject]
	private AvatarLoader avatarLoader;
	[Inject]
	private LoginManager loginManager;
	[Inject]
	private GameEventManager gameEventManager;
	[Inject]
	private HelpshiftManager helpshiftManager;

	public override bool Enabled {
		get { return KTPlay.IsEnabled(); }
	}

	public override bool HasNewActivity { get; protected set; }

	public override void Init(KTPlay ktPlay)
	{
		// Injection must come first because the next line reads loginManager.
		DependencyInjector.Inject(this);

		loginManager.OnPlayerLoggedIn += LoginKTPlay;

		UnityEngine.Object.DontDestroyOnLoad(ktPlay.gameObject);

		KTPlay.SetViewDidDisappearDelegate(() => DispatchDisappeared());

		KTPlay.SetSoundStartDelegate(() => {
			// The MusicController is looked up on each callback rather than stored, so the lookup
			// follows scene changes; if no controller exists, the callback does nothing.
			var mc = UnityEngine.Object.FindObjectOfType<MusicController>();
			if (mc != null) {
				mc.MuteMusic(true);
			}
		});

		KTPlay.SetSoundStopDelegate(() =>  {
			var mc = UnityEngine.Object.FindObjectOfType<MusicController>();
			if (mc != null) {
				mc.MuteMusic(false);
			}
		});

		KTPlay.SetAvailabilityChangedDelegate((bool available) => DispatchEnabledChanged());

		// Only stores the SDK's latest report; no event is raised for this change.
		KTPlay.SetActivityStatusChangedDelegate(hasNewActivity => HasNewActivity = hasNewActivity);

		KTPlay.SetDeepLinkDelegate(OnDeeplink);
	}

	public override void ShowKTPlay()
	{
		KTPlay.Show();
	}

	private void LoginKTPlay()
	{
		if (!Enabled) {
			return;
		}

		// Without a hidden id there is no user key to log in with, so login is skipped.
		if (string.IsNullOrEmpty(settings.Profile.HiddenId)) {
			return;
		}

		KTAccountManager.LoginWithGameUser(
			settings.Profile.HiddenId,
			(user, error) => {
                    if (user != null && error == null) {
						string avatarPath = avatarLoader.GetProfileAvatarFullPath(settings.Profile);
						// The profile update's result is ignored.
						KTAccountManager.UpdateProfile(settings.Profile.Username, avatarPath, 0,
							(success, profile, updateError) => {
						}
						);
					// The lobby interstitial is requested only after a successful login.
					LoadInterstitialMsg("lobby");
				}
			
		});
	}

	public override void ShowInterstitialMsg(string locationID)
	{
		if(KTPlay.HasInterstitialNotification(locationID)) {
			KTPlay.ShowInterstitialNotification(locationID, (interstitialID, interstialNotificationEvent) =>
			{
			});
		} else {
			// When no interstitial is ready, this call shows nothing and only requests one, so a
			// later call can show it.
			LoadInterstitialMsg(locationID);
		}
	}

	public override void LoadInterstitialMsg(string locationId)
	{
		KTPlay.RequestInterstitialNotification(locationId);
	}

	private void OnDeeplink(string link)
	{
		// A link is acted on only when a LobbyScreen is active and the scene is named "Lobby". It
		// is dropped, not queued, while the screen animates, loading is shown or input is
		// disabled.
		bool noLobbyScreen = uiManager.ActiveScreen == null || !(uiManager.ActiveScreen is LobbyScreen) || SceneManager.GetActiveScene().name != "Lobby";
		if (noLobbyScreen || uiManager.ActiveScreen.Animating || uiManager.Loading.Shown || !uiManager.IsInputEnabled) {
			return;
		}

		switch (link) {
		case "car-shop":
			uiManager.LoadScene(SceneName.Shop);
			break;
		case "event-short-term":
			if (gameEventManager.GameEventsList.GetGameEventData(EventType.SHORT_TERM_LEADERBOARD, true) != null) {
				uiManager.Open<EventBriefingShortTermLeaderboardController>();
			}
			break;
		case "helpshift":
			helpshiftManager.ShowFAQ();
			break;
		case "premium-shop-gold":
			// The premium screen opens only if it is not already present; page 0 is the gold page
			// and page 1 the cash page.
			if (!uiManager.DoesScreenExist<PremiumScreen>()) {
				uiManager.Open<PremiumScreen>().SelectPage(0);
			}
			break;
		case "premium-shop-cash":
			if (!uiManager.DoesScreenExist<PremiumScreen>()) {
				uiManager.Open<PremiumScreen>().SelectPage(1);
			}
			break;
		default:
			// Unrecognized links are tried as car-specific shop links.
			ParseCarId(link);
			break;
		}
	}

	/// <summary>
	/// For example, "car-shop-42" becomes "42" after the prefix is removed, so the shop filter is
	/// reset, limited to model 42, and the shop is loaded. "car-shop-abc" fails to parse and is
	/// ignored.
	/// </summary>
	private void ParseCarId(string carId)
	{
		if (!carId.Contains("car-shop-")) {
			return;
		}

		int modelId = -1;
		if (!int.TryParse(carId.Replace("car-shop-", string.Empty), out modelId)) {
			return;
		}

		shopFilter.Reset();
		shopFilter.SetModelIdsFilter(new[] { modelId });
		uiManager.LoadScene(SceneName.Shop);
	}
}
