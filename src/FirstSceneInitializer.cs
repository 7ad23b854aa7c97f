/*
 * Bootstraps the app's first scene. Awake picks the server host before injection, without calling
 * the base Awake, so the offline-mode path in SceneInitializer is not taken here. Start sets the
 * shared AppStartInitialized flag, starts analytics, support, notification and quality services,
 * then waits in CheckOBB for the expansion file download. Only after that does the loading screen
 * run SceneInitialized, which applies the language, resets the session if the client version
 * changed and logs in.
 */
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using EVTELIX;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FirstSceneInitializer : SceneInitializer
{
	[Inject] private LoginManager loginManager;
	[Inject] private PlayerManager playerManager;
	[Inject] private KTPlayManager ktPlayManager;
	[Inject] private HelpshiftManager helpshiftManager;
	[Inject] private AchievementsManager achievementsManager;
	[Inject] private NotificationManager notificationManager;
    [Inject] private GoogleExpansionFileDownloader obbDownloader;
    [SerializeField]
    private KTPlay ktPlay;
    [SerializeField]
    private GoogleAnalyticsV4 googleAnalytics;
	
	private const string PROD_SERVER_TAG = "LIVE";
	
	/// <summary>
	/// Maps host tags to server addresses; InitServerHost writes the chosen address back to
	/// Options.Host.
	/// </summary>
	public static Dictionary<string, string> Hosts = new Dictionary<string, string>
	{
		{"LIVE", "a.racing-game.example:443"},
		{"DEV", "client.test.racing-game.example:8443"},
		{"QA", "client.test.racing-game.example:9443"},
		{"QA-LIVE", "client.test.racing-game.example:443"},
		{"LOCAL", "localhost:9090"}
	};
	
	protected override void Awake()
	{
	    InitServerHost();
	    DependencyInjector.Inject(this);
	}

	protected override void Start()
	{
		// Setting the shared flag here means later scenes' SceneInitializer skips offline setup
		// and goes straight to SceneInitialized.
		AppStartInitialized = true;
		Input.gyro.enabled = Options.IsGyroscopeEnabled;

	    InitAppsFlyer();
        InitGoogleAnalytics();
		ktPlayManager.Init(ktPlay);
		helpshiftManager.Install();
		notificationManager.Register();
		gpuQualitySettings.DetectQualitySettings(true);

		//One signal setup
		OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.None;
	    string otherParam = null;
	    OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID", otherParam).EndInit();
        // Runs last in Start, so all services above are started before the download begins.
        StartCoroutine(CheckOBB());

	}

    IEnumerator CheckOBB()
    {
        // SceneInitialized is only reached after the download coroutine finishes and the loading
        // screen calls back.
        yield return StartCoroutine(obbDownloader.Download());
        uiManager.Loading.ShowCustom("Loading-Start", () => {
            SceneInitialized();
        });

    }

	protected override void SceneInitialized()
	{
		Localization.Language = Options.Language;
		// Version check runs before login, so a changed client logs in with its old session
		// already invalidated.
		CheckVersion();
		AutoLogin();
	}

	private void AutoLogin()
	{
		if (Options.IsGooglePlayGameServiceAutoconnect)
		{
			// With auto-connect enabled, login waits until the achievements service has activated
			// and calls back.
			achievementsManager.Activate(() => loginManager.LoginActiveProfile());
		}
		else
		{
			loginManager.LoginActiveProfile();
		}
	}
	
	private void InitServerHost()
	{
		// Debug builds default to the QA tag when none is stored; release builds always use the
		// LIVE tag.
		if (Debug.isDebugBuild && string.IsNullOrEmpty(Options.HostTag))
		{
			Options.HostTag = "QA";
		}
		
		if (!Debug.isDebugBuild)
		{
			Options.HostTag = PROD_SERVER_TAG;
		}
		
		if (string.IsNullOrEmpty(Options.HostTag))
		{
			foreach (var hostKeyValue in Hosts)
			{
				if (hostKeyValue.Value == Options.Host)
				{
					Options.HostTag = hostKeyValue.Key;
					break;
				}
			}
		}
		
		// The tag must be a key in Hosts; an unknown tag makes the dictionary lookup throw
		// KeyNotFoundException.
		Options.Host = Hosts[Options.HostTag];
	}
	
	private void InitGoogleAnalytics()
	{
	    var gaLst = FindObjectsOfType<GoogleAnalyticsV4>();
	    // When more than one tracker exists, every one except the serialized instance is destroyed
	    // before the session starts.
	    if (gaLst != null && gaLst.Length > 1)
	    {
	        foreach (var ga in gaLst)
	        {
	            if (ga != googleAnalytics)
	                Destroy(ga.gameObject);
	        }
	    }
        googleAnalytics.bundleIdentifier = systemTools.GetPackageName();
        googleAnalytics.bundleVersion = systemTools.GetVersionName();
		googleAnalytics.StartSession();
	}

	private void InitAppsFlyer()
	{
	    AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
        AppsFlyer.setAppID("YOUR_APP_ID");
		AppsFlyer.init ("YOUR_APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");
	}

	private void CheckVersion()
	{
	    // Returns early when the stored version code equals the running one; otherwise the session
	    // is invalidated, the new code stored and a re-sync requested.
	    if (settings.ClientVersionCode == systemTools.GetVersionCode()) return;
        Log.ReleaseInfoFormat("New client version {0} (latest) != {1} (last known). Forcing client session invalidation.", systemTools.GetVersionCode(), settings.ClientVersionCode);

        playerManager.InvalidateActiveSession();

        settings.ClientVersionCode = systemTools.GetVersionCode();
        settings.RequestReSync();
	}
}
