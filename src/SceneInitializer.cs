/*
 * Base bootstrap for scenes. The static AppStartInitialized flag is shared by every scene: when it
 * is false, meaning no earlier scene ran startup, Awake switches to offline mode so the scene can
 * run on its own. Start then sets the flag if needed and calls SceneInitialized, which subclasses
 * override. The inspector fields choose the default screen and an optional offline test car.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneInitializer : MonoBehaviour
{
	[Inject] protected UIManager uiManager;
	[Inject] protected Settings settings;
	[Inject] protected SystemTools systemTools;
	[Inject] protected OfflineTestCarManager testCarManager;
	[Inject] protected OfflineModeManager offlineModeManager;
	[Inject] protected GPUQualitySettings gpuQualitySettings;
	
	[SerializeField] private ScreenController defaultScreenPrefab;
	[Tooltip("No matter what is the starting screen provided in code, when it's done you'll return to default screen. Eg. you can show profile screen in lobby first, but then you return back to lobby screen.")]
	[SerializeField] private bool forceLoadDefaultScreen;
	
	[SerializeField] protected OfflineTestCarManager.TestPlayerCar offlineCar;
	/// <summary>
	/// Static, so it stays set across scene loads; set by the first scene's Start or by the first
	/// scene started on its own.
	/// </summary>
	public static bool AppStartInitialized = false;

	public bool ForceLoadDefaultScreen
	{
		get { return forceLoadDefaultScreen; }
	}
	
	public ScreenController DefaultScreenPrefab
	{
		get { return defaultScreenPrefab; }
	}

	protected virtual void SceneInitialized(){}

	protected virtual void Awake()
	{
	    DependencyInjector.Inject(this);
		uiManager.Init();

		if (!AppStartInitialized)
		{
			// Offline setup only runs when the scene starts without prior app startup.
			InitOfflineMode();
		}
	}

	protected virtual void Start()
	{
		if (AppStartInitialized)
		{
			SceneInitialized();
		}
		else
		{
			if (Debug.isDebugBuild)
			{
				var fpsMeter = Instantiate(Resources.Load("FpsMeter"));
			}
			Input.gyro.enabled = Options.IsGyroscopeEnabled;
			AppStartInitialized = true;
			SceneInitialized();
		}
	}

	protected void InitOfflineMode()
	{
		offlineModeManager.EnableOfflineMode(AssetsConfig.STOCK_CARS_WHITELIST, offlineCar.variant);

		// Injection is repeated for this object and every MonoBehaviour in the scene after offline
		// mode is switched on, so their fields are filled again after that switch.
		DependencyInjector.Inject(this);
		foreach (var o in FindObjectsOfType(typeof (MonoBehaviour)))
		{
			DependencyInjector.Inject(o);
		}

		//create a slot for it
		if (!string.IsNullOrEmpty(offlineCar.assetName))
		{
			var playerCar = testCarManager.CreateOfflinePlayerCar(offlineCar);
			if (playerCar != null)
			{
				settings.Profile.PlayerCars.Add(playerCar);
				settings.Profile.PlayerCars.CurrentCar = playerCar;
			}
		}

		//show default screen
		if (defaultScreenPrefab != null)
		{
			uiManager.Open(defaultScreenPrefab.GetComponent<ScreenController>().GetType(), null, false);
		}

		gpuQualitySettings.DetectQualitySettings(false);
	}

	void Update()
	{
	}
}
