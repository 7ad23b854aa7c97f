/*
 * Runs the garage suspension tuning screen. On awake it turns on physics for the current garage
 * car, keeps its CarX handle and car description, and builds a tuning skeleton; once the skeleton
 * starts, a sliders panel is loaded into it. Each slider edit, and each whole-tuning change from
 * the panel, is written into the cached description and pushed back to the car, while FixedUpdate
 * steps the simulator. Choosing a category opens an upgrade popup over the panel, and installing
 * an upgrade or pressing back returns to the panel. A tutorial flag is read once on awake and
 * cleared only when stage 3 ends; while it is set, the back button is ignored and the tutorial
 * stages advance with the popup flow.
 */
using System;
using System.Collections.Generic;
using CarX;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class SuspensionTuningScreen : ScreenController
{
	[SerializeField]
	private SuspensionTuningPanel slidersPrefab;

	[SerializeField]
	private SuspensionUpgradePopup suspensionUpgradePopupPrefab;

	[SerializeField]
	private RectTransform contentRoot;

	[SerializeField]
	private SuspensionTuningTutorialController tutorialPrefab;

	[InjectAttribute]
	private UIAssetManager assetManager;

	[InjectAttribute]
	private EnvironmentManager environmentManager;

	[InjectAttribute]
	private SuspensionManager suspensionManager;

	private SuspensionTuningTutorialController tutorialController;

	private TuningScreenSkeleton skeleton;

	private SuspensionTuningPanel slidersPanel;

	private SuspensionUpgradePopup upgradePopup;

	private CARXCar carX;

	private CarX.CarDesc carDesc;

	private bool showTutorial;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Runs before anything on this screen reads TuningCurrent or TuningOnStart.
		suspensionManager.InitTuning();
		AbstractGarageEnvironment abstractGarageEnvironment = environmentManager.GetAbstractGarageEnvironment();
		// Without a garage car, carX stays null and both slider handlers skip every car update.
		if (abstractGarageEnvironment != null && abstractGarageEnvironment.CurrentCar != null)
		{
			abstractGarageEnvironment.CurrentCar.EnablePhysics(true);
			carX = abstractGarageEnvironment.CurrentCar.CarX;
			carDesc = carX.GetCarDesc();
			carX.SetSteer(1f);
		}

		skeleton = assetManager.InstantiatePrefab<TuningScreenSkeleton>("Skeleton-TuningScreen", contentRoot, "Suspension");
		skeleton.TuningPanelRoot.GetComponent<Image>().enabled = false;
		skeleton.OnAwake();
		skeleton.Footer.gameObject.SetActive(false);
		// Read once here; afterwards only OnTutorialFinished changes it.
		showTutorial = suspensionManager.SuspensionTutorialStartedAndIncompleted;
	}

	protected override void Start()
	{
		base.Start();
		skeleton.StartScreen(LoadPanel);
	}

	protected override void SampleStart()
	{
	}

	protected override void AnimateShow(Action callback)
	{
		callback.Fire();
	}

	protected override void AnimateHide(Action callback)
	{
		callback.Fire();
	}

	public override void OnBackPressed()
	{
		// While the tutorial runs, back does nothing at all.
		if (showTutorial)
		{
			return;
		}
		// An open popup takes priority, so back returns to the sliders instead of closing the
		// screen.
		if (upgradePopup != null)
		{
			ShowMainFromUpgrade();
		}
		else if (!skeleton.IsBackButtonOverridden())
		{
			// Unsaved edits bring up a confirm: yes saves and closes from the save callback, no
			// closes without saving.
			if (!suspensionManager.TuningCurrent.Equals(suspensionManager.TuningOnStart))
			{
				uiManager.Alert.Confirm("lblapplechanges", "labelYes", SaveCurrent, "labelNo", delegate
				{
					skeleton.CloseScreen(this);
				});
			}
			else
			{
				// With no edits the screen closes, and the car's steer is set to 0.5 once the
				// close finishes.
				skeleton.CloseScreen(this, delegate
				{
					if (carX != null)
					{
						carX.SetSteer(0.5f);
					}
				});
			}
		}
	}

	private void OnDestroy()
	{
		AbstractGarageEnvironment abstractGarageEnvironment = environmentManager.GetAbstractGarageEnvironment();
		if (abstractGarageEnvironment != null)
		{
			abstractGarageEnvironment.CurrentCar.EnablePhysics(false);
		}
	}

	private void FixedUpdate()
	{
		// Steps the simulator on every physics tick while this screen exists.
		Simulator.Instance.FixedTick();
	}

	/// <summary>
	/// Passed to skeleton.StartScreen in Start. It builds the panel, subscribes to its three events
	/// and opens the skeleton; for the tutorial it shows stage 1 while rear coilovers are at level
	/// 0, and stage 3 otherwise.
	/// </summary>
	private void LoadPanel()
	{
		slidersPanel = assetManager.InstantiatePrefab<SuspensionTuningPanel>(slidersPrefab, skeleton.TuningPanelRoot);
		slidersPanel.InitSuspensionTuning();
		slidersPanel.OnParameterChanged += OnSliderChanged;
		slidersPanel.OnCurrentTuningSet += OnCurrentTuningSet;
		slidersPanel.OnUpgradeCategory += ShowUpgradePopup;
		skeleton.Open();
		skeleton.Planimator.PlayOneShot("TuningDrift");
		skeleton.Footer.PresetsBtn.gameObject.SetActive(false);
		skeleton.Footer.StatsBtn.gameObject.SetActive(false);
		if (showTutorial)
		{
			tutorialController = UnityEngine.Object.Instantiate(tutorialPrefab, base.transform);
			if (suspensionManager.GetActiveLevelInt(SuspensionTuningType.REAR_COILOVERS) == 0)
			{
				tutorialController.ShowTutorialStage1();
			}
			else
			{
				tutorialController.ShowTutorialStage3(OnTutorialFinished);
			}
		}
	}

	private void OnCurrentTuningSet()
	{
		if (!(carX == null))
		{
			// Writes every parameter of the current tuning into the cached description, then
			// pushes the description to the car once.
			using (Dictionary<SuspensionTuningParameter, int>.Enumerator enumerator = suspensionManager.TuningCurrent.Tuning.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<SuspensionTuningParameter, int> current = enumerator.Current;
					carDesc.ApplyTuningParam(current.Key, current.Value);
				}
			}
			carX.SetCarDesc(carDesc);
			carX.SetSteer(1f);
		}
	}

	private void OnSliderChanged(SuspensionTuningParameter parameter, int value)
	{
		if (!(carX == null))
		{
			carDesc.ApplyTuningParam(parameter, value);
			carX.SetCarDesc(carDesc);
			// Only the front-lock parameter sets steer back to 1 after the change.
			if (parameter == SuspensionTuningParameter.FRONT_LOCK)
			{
				carX.SetSteer(1f);
			}
		}
	}

	/// <summary>
	/// Input stays locked until the TuningDrift animation ends; then the popup is destroyed, the
	/// field is cleared so back closes the screen again, and onDone runs.
	/// </summary>
	private void ShowMainFromUpgrade(Action onDone = null)
	{
		slidersPanel.gameObject.SetActive(true);
		slidersPanel.UpdateCategoryViews();
		UIManager.InputLock inputLock = uiManager.LockInput();
		skeleton.Footer.OpenMenu();
		skeleton.Planimator.Play("TuningDrift", delegate
		{
			UnityEngine.Object.DestroyImmediate(upgradePopup.gameObject);
			upgradePopup = null;
			inputLock.Unlock();
			onDone.Fire();
		});
	}

	/// <summary>
	/// Input is locked while the Stats animation plays; when it ends, the sliders panel is hidden
	/// and tutorial stage 2 is placed over the popup's first tile.
	/// </summary>
	private void ShowUpgradePopup(SuspensionTuningType suspensionTuningType, Color categoryColor)
	{
		UIManager.InputLock inputLock = uiManager.LockInput();
		upgradePopup = assetManager.InstantiatePrefab<SuspensionUpgradePopup>(suspensionUpgradePopupPrefab, skeleton.StatsRoot);
		upgradePopup.OnUpgradeInstalled += OnSuspensionUpgradeInstalled;
		upgradePopup.Init(suspensionTuningType, categoryColor);
		skeleton.Footer.Hide();
		skeleton.Planimator.Play("Stats", delegate
		{
			if (showTutorial)
			{
				tutorialController.ShowTutorialStage2(upgradePopup.LastSpawnedTilePosition);
			}
			slidersPanel.gameObject.SetActive(false);
			inputLock.Unlock();
		});
	}

	/// <summary>
	/// Holds its own input lock across the return animation and a 0.1 s delay, then moves the
	/// tutorial to stage 3 and lets the panel react to the upgraded category.
	/// </summary>
	private void OnSuspensionUpgradeInstalled(SuspensionTuningType type)
	{
		UIManager.InputLock inputLock = uiManager.LockInput();
		ShowMainFromUpgrade(delegate
		{
			this.WaitDelay(0.1f, delegate
			{
				if (showTutorial)
				{
					tutorialController.ShowTutorialStage3(OnTutorialFinished);
				}
				slidersPanel.OnCategoryUpgraded(type);
				inputLock.Unlock();
			});
		});
	}

	private void SaveCurrent()
	{
		// The screen closes only from the save's success callback.
		suspensionManager.Save(delegate
		{
			skeleton.CloseScreen(this);
		}, null);
	}

	private void OnTutorialFinished()
	{
		showTutorial = false;
	}
}
