/*
 * Drives the garage screen that lists upgrade categories around the player's car. OnEnable hides
 * every category view and has the garage show the current car behind a loading overlay and input
 * lock. DoRotateCar then waits for that car and for the screen, turns the podium to its rest
 * angle, builds one setup per category from car locator positions and unlock state, and binds the
 * views. Update refreshes them whenever the camera turns, and the Select methods either close into
 * a sub-screen or show a locked ticker.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class VMUpgradeCategories : ViewModelWithContextAbstract
{
	[Inject]
	TuningManager tuningManager;
	[Inject]
	TickersManager tickersManager;
	[Inject]
	SuspensionManager suspensionManager;
	[Inject]
	EnvironmentManager environmentManager;

	/// <summary>
	/// Parallel arrays: InitCategories uses one index into upgradesPivots and leftLineForPivots,
	/// following the setup key order, so each needs at least nine entries.
	/// </summary>
	[SerializeField] UpgradeCategoryView[] upgradeCategories;
	[SerializeField] Transform[] upgradesPivots;
	[SerializeField] bool[] leftLineForPivots;
	[SerializeField] UpgradeTutorialView tutorialView;
	[SerializeField] TutorialTintController tutorialTintController;

	/// <summary>
	/// Static, so it outlives this screen instance; OnBackPressed reads it and resets it to false.
	/// </summary>
	public static bool BackToGarage;

	/// <summary>
	/// Last seen camera rotation; Update compares against it, so lines are recalculated only on
	/// frames where the camera turned.
	/// </summary>
	private Quaternion cameraRotation = Quaternion.identity;
	private Dictionary<string, UpgradeCategorySetup> upgrCategorySetup = new Dictionary<string, UpgradeCategorySetup>();

	/// <summary>
	/// inited is true once the garage shows the current car, and DoRotateCar waits on it;
	/// categoriesInited keeps Update from recalculating before the views are bound.
	/// </summary>
	private bool inited;
	private bool upgradeTutorial;
	private bool categoriesInited;

	public GarageEnvironment env;

	void Update()
	{
		if (env == null || env.mainCamera == null || cameraRotation == env.mainCamera.transform.rotation)
		{
			return;
		}

		cameraRotation = env.mainCamera.transform.rotation;
		if (categoriesInited)
		{
			CalculateLinesPositions();
		}
	}

	protected override void OnAwake()
	{
		// CheckForTutorial has to run first, because the top panel type depends on the tutorial
		// flag it sets.
		CheckForTutorial();
		UpdateTopPanelButtonsAndData();
	}

	public override void OnBackPressed()
	{
		if (upgradeTutorial)
		{
			return;
		}

		if (BackToGarage)
		{
			BackToGarage = false;
			// Opens the garage if it no longer exists; otherwise the base back handling runs.
			if (!uiManager.DoesScreenExist(typeof(GarageScreen)))
			{
				uiManager.Open<GarageScreen>();
			}
			else
			{
				base.OnBackPressed();
			}
		}
		else
		{
			uiManager.LoadScene(SceneName.Lobby);
		}
	}

	void OnEnable()
	{
		foreach (var c in upgradeCategories)
		{
			c.gameObject.SetActive(false);
		}
		env = environmentManager.GetGarageEnvironment<GarageEnvironment>();
		// The car is reloaded when none is shown or when it differs from the profile's current
		// car; otherwise the screen is ready at once.
		if (env.CurrentPlayerCar == null || env.CurrentPlayerCar != settings.Profile.PlayerCars.CurrentCar)
		{
			inited = false;
			var inputLock = uiManager.LockInput();
			// If a loading overlay is already up, loading starts right away instead of waiting for
			// a show callback.
			if (!uiManager.Loading.Shown)
			{
				uiManager.Loading.ShowDefault(
					() =>
				{
					LoadCurrentPlayerCar(inputLock);
				});
			}
			else
			{
				LoadCurrentPlayerCar(inputLock);
			}
		}
		else
		{
			inited = true;
		}
		StartCoroutine(DoRotateCar());
	}

	void LoadCurrentPlayerCar(UIManager.InputLock inputLock)
	{
		// Input stays locked until the car is shown and the overlay has hidden; only then does
		// inited let DoRotateCar continue.
		env.ShowPlayerCar(settings.Profile.PlayerCars.CurrentCar, () =>
		{
			uiManager.Loading.Hide(() =>
			{
				inputLock.Unlock();
				inited = true;
			});
		});
	}

	void UpdateTopPanelButtonsAndData()
		{
		if (upgradeTutorial)
		{
			topPanelType = TopPanel.TopPanelType.DisabledPremiumShop;
		}
	}

	/// <summary>
	/// Each Select method pairs a category with its unlock key and with the ticker text shown while
	/// it is still locked.
	/// </summary>
	public void SelectTires()
	{
		CheckCategory(UpgradeCategory.TIRES, UnlockableContent.UPGRADE_TIRES, "labelTooltipTires");
	}

	public void SelectNitro()
	{
		CheckCategory(UpgradeCategory.NITRO, UnlockableContent.UPGRADE_NITRO, "labelTooltipNitrous");
	}

	public void SelectWeight()
	{
		CheckCategory(UpgradeCategory.WEIGHT, UnlockableContent.UPGRADE_WEIGHT, "labelTooltipWeight");
	}

	public void SelectEngine()
	{
		CheckCategory(UpgradeCategory.ENGINE, UnlockableContent.UPGRADE_ENGINE, "labelTooltipEngine");
	}

	public void SelectIntake()
	{
		CheckCategory(UpgradeCategory.INTAKE, UnlockableContent.UPGRADE_INTAKE, "labelTooltipIntake");
	}

	public void SelectDrivetrain()
	{
		CheckCategory(UpgradeCategory.DRIVETRAIN, UnlockableContent.UPGRADE_DRIVETRAIN, "labelTooltipDrivetrain");
	}

	public void SelectInduction()
	{
		CheckCategory(UpgradeCategory.FORCED_INDUCTION, UnlockableContent.UPGRADE_FORCED_INDUCTION, "labelTooltipForced");
	}

	public void SelectSuspension()
	{
		// Suspension and tuning use their managers' unlock flags rather than the profile locks.
		if (suspensionManager.SuspensionUnlocked)
		{
			CloseScreen(() => uiManager.Open<SuspensionTuningScreen>());
		}
		else
		{
			tickersManager.ShowMessage("labelSuspIsComing");
		}
	}

	public void GoToTuning()
	{
		if (tuningManager.TuningUnlocked)
		{
			CloseScreen(tuningManager.OpenTuning);
		}
		else
		{
			tickersManager.ShowLocalizedMessage(settings.LocalizeUnlockMessage("labelLockTuning", UnlockableContent.GEARBOX_TUNING));
		}
	}

	void CheckCategory(UpgradeCategory category, UnlockableContent unlock, string tickerLocKey)
	{
		if (settings.Profile.Locks.IsUnlocked(unlock))
		{
			SelectCategory(category);
		}
		else
		{
			tickersManager.ShowLocalizedMessage(settings.LocalizeUnlockMessage(tickerLocKey, unlock));
		}
	}

	void SelectCategory(UpgradeCategory category)
	{
		// The sub-screen opens only after this one has closed, and it receives the category and
		// the tutorial flag.
		CloseScreen(() => uiManager.Open<UpgradesScreenController>().Init(category, 0, upgradeTutorial));
	}

	void CheckForTutorial()
	{
		// Tutorial mode starts when forced induction is the only entry in UpgradesUnlocks, or when
		// the suspension tutorial is due. In that case SUSPENSION_TUNING is queued so its category
		// plays the unlock animation, and the stage is set to 0.
		upgradeTutorial = settings.Profile.UpgradesUnlocks.Contains(UnlockableContent.UPGRADE_FORCED_INDUCTION) && settings.Profile.UpgradesUnlocks.Count == 1;
		if (!upgradeTutorial && suspensionManager.ShouldShowSuspensionTutorial)
		{
			if (!settings.Profile.UpgradesUnlocks.Contains(UnlockableContent.SUSPENSION_TUNING))
			{
				settings.Profile.UpgradesUnlocks.Add(UnlockableContent.SUSPENSION_TUNING);
			}
			suspensionManager.CurrentSuspensionTutorialStage = 0;
			upgradeTutorial = true;
		}
		// A suspension tutorial already at stage 0 also keeps tutorial mode on.
		upgradeTutorial = upgradeTutorial || suspensionManager.CurrentSuspensionTutorialStage == 0;
	}

	IEnumerator DoRotateCar()
	{
		// Waits for both the car load and the screen being shown, then one more frame before
		// touching the podium.
		while (!inited || !Shown)
		{
			yield return null;
		}
		yield return null;
		env.viewCarController.enabled = false;
		var p = env.viewCarController.podium;
		Quaternion to = Quaternion.AngleAxis(0, Vector3.up);
		var startRot = p.rotation;
		// Larger turns run slower: Quaternion.Angle is 0..180, so speed runs from 2 down to 0.5
		// and the turn lasts 1/speed seconds. For example, 120 degrees gives speed 1 and one
		// second.
		var speed = 2f - Quaternion.Angle(startRot, to) / 120f;
		for (float t = 0; t < 1.0f; t += Time.deltaTime * speed)
		{
			if (!p.IsNull())
			{
				// 0.5 - cos(t*pi)/2 eases from 0 to 1, slowly at both ends; the null check skips
				// the write once the podium is gone.
				p.rotation = Quaternion.Lerp(startRot, to, 0.5f - Mathf.Cos(t * Mathf.PI) / 2f);
			}
			yield return new WaitForEndOfFrame();
		}

		while (!env.cameraMover.IsPolarDesired(2f))
		{
			yield return null;
		}

		// The setups are cleared so that CalculateLinesPositions rebuilds them for the car now
		// shown, every time the screen is enabled.
		upgrCategorySetup.Clear();
		CalculateLinesPositions();
		InitCategories();
		FireGamepadCheckReady();
	}

	UpgradeCategoryView FindCategoryPoint(string categoryName)
	{
		// Views are matched to setup keys by GameObject name; null entries are skipped, and null
		// is returned when no name matches.
		for (int i = 0; i < upgradeCategories.Length; i++)
		{
			if (!upgradeCategories[i].IsNull() && (upgradeCategories[i].name == categoryName))
			{
				return upgradeCategories[i];
			}
		}
		return null;
	}

	void InitCategories()
	{
		var listKey = upgrCategorySetup.Keys.ToList();
		// i counts every key, including keys with no matching view, so each pivot slot stays tied
		// to its key's position.
		for (int i = 0; i < listKey.Count; i++)
		{
			UpgradeCategoryView uiCategory = FindCategoryPoint(listKey[i]);
			if (uiCategory == null)
			{
				continue;
			}
			var category = upgrCategorySetup[listKey[i]];

			uiCategory.Init(this, upgradesPivots[i], category.carPartPos, category.isLocked, leftLineForPivots[i], category.unlockAnimation);
			if (upgradeTutorial && category.unlockAnimation)
			{
				// In the tutorial, each newly unlocked category gets an untinted area at its pivot
				// that is 15 units larger than the view in each dimension.
				tutorialTintController.SetNoTintedArea(upgradesPivots[i].position, new Vector2(uiCategory.Size.x + 15f, uiCategory.Size.y + 15f));
			}
		}
		categoriesInited = true;
	}

	void CalculateLinesPositions()
	{
		if (env == null || env.CurrentCar == null)
		{
			return;
		}

		CarGarage car = env.CurrentCar;

		var listUnlock = settings.Profile.UpgradesUnlocks;

		// The dictionary is filled only when it is empty; later calls, such as Update's calls on
		// camera turns, only refresh the view circles.
		if (upgrCategorySetup.Count == 0)
		{
			// Each key must equal a category view's name. Remove returns whether the unlock entry
			// was present and removes it, so unlockAnimation is true once per unlock and consumes
			// that entry; Tuning and SUSPENSION take their lock state from their managers.
			CarGeometry g = car.GetComponent<CarGeometry>();

			// ADD DRIVETRAIN
			upgrCategorySetup.Add(UpgradeCategory.DRIVETRAIN.ToString(), new UpgradeCategorySetup()
			{
				carPartPos = g.DrivetrainLocator.position,
				isLocked = !settings.Profile.Locks.IsUnlockedUpgrade(UpgradeCategory.DRIVETRAIN),
				unlockAnimation = listUnlock.Remove(UnlockableContent.UPGRADE_DRIVETRAIN)
			});

			// ADD ENGINE
			upgrCategorySetup.Add(UpgradeCategory.ENGINE.ToString(), new UpgradeCategorySetup()
			{
				carPartPos = g.EngineLocator.position,
				isLocked = !settings.Profile.Locks.IsUnlockedUpgrade(UpgradeCategory.ENGINE),
				unlockAnimation = listUnlock.Remove(UnlockableContent.UPGRADE_ENGINE),
			});

			// ADD FORCED_INDUCTION
			upgrCategorySetup.Add(UpgradeCategory.FORCED_INDUCTION.ToString(), new UpgradeCategorySetup()
			{
				carPartPos = g.ForcedInductionLocator.position,
				isLocked = !settings.Profile.Locks.IsUnlockedUpgrade(UpgradeCategory.FORCED_INDUCTION),
				unlockAnimation = listUnlock.Remove(UnlockableContent.UPGRADE_FORCED_INDUCTION)
			});

			// ADD INTAKE
			upgrCategorySetup.Add(UpgradeCategory.INTAKE.ToString(), new UpgradeCategorySetup()
			{
				carPartPos = g.IntakeLocator.position,
				isLocked = !settings.Profile.Locks.IsUnlockedUpgrade(UpgradeCategory.INTAKE),
				unlockAnimation = listUnlock.Remove(UnlockableContent.UPGRADE_INTAKE)
			});

			// ADD TIRES
			upgrCategorySetup.Add(UpgradeCategory.TIRES.ToString(), new UpgradeCategorySetup()
			{
				carPartPos = g.GripLocator.position,
				isLocked = !settings.Profile.Locks.IsUnlockedUpgrade(UpgradeCategory.TIRES),
				unlockAnimation = listUnlock.Remove(UnlockableContent.UPGRADE_TIRES)
			});

			// ADD TUNING
			upgrCategorySetup.Add("Tuning", new UpgradeCategorySetup()
			{
				carPartPos = g.TuningLocator.position,
				isLocked = !(tuningManager.TuningUnlocked),
				unlockAnimation = listUnlock.Remove(UnlockableContent.GEARBOX_TUNING)
			});

			// ADD NITRO
			upgrCategorySetup.Add(UpgradeCategory.NITRO.ToString(), new UpgradeCategorySetup()
			{
				carPartPos = g.NitrousLocator.position,
				isLocked = !settings.Profile.Locks.IsUnlockedUpgrade(UpgradeCategory.NITRO),
				unlockAnimation = listUnlock.Remove(UnlockableContent.UPGRADE_NITRO)
			});

			// ADD SUSPENSION
			upgrCategorySetup.Add("SUSPENSION", new UpgradeCategorySetup()
			{
				carPartPos = g.SuspensionLocator.position,
				isLocked = !(suspensionManager.SuspensionUnlocked),
				unlockAnimation = listUnlock.Remove(UnlockableContent.SUSPENSION_TUNING)
			});

			// ADD WEIGHT
			upgrCategorySetup.Add(UpgradeCategory.WEIGHT.ToString(), new UpgradeCategorySetup()
			{
				carPartPos = g.WeightLocator.position,
				isLocked = !settings.Profile.Locks.IsUnlockedUpgrade(UpgradeCategory.WEIGHT),
				unlockAnimation = listUnlock.Remove(UnlockableContent.UPGRADE_WEIGHT)
			});
		}

		// Every view's circle is refreshed on each call, whether or not the setups were just
		// built.
		foreach (var c in upgradeCategories)
		{
			c.SetCircle();
		}
	}

	public void UnlockAnimationFinished(Transform view, Vector2 localPositionShift)
	{
		// Only in tutorial mode does a finished unlock animation bring up the tutorial tip with an
		// arrow pointing at the unlocked view.
		if (!upgradeTutorial)
		{
			return;
		}

		tutorialView.Show(tutorialView.transform.position.x, tutorialView.transform.position.y, "labelUpgTutor8".Localize());
		tutorialView.ShowHorizontalArrow(view, localPositionShift);
	}
}
