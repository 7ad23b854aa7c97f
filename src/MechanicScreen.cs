/*
 * Drives the mechanic screen. On awake it builds a MechanicInventory and hands it to the welcome
 * state. The welcome state's create, manage and trade-car events each start a coroutine that,
 * under an input lock, instantiates the matching sub-screen, plays a Planimator transition and
 * hides the main screen. Back presses go to the open sub-screen, and create and manage may consume
 * the press through OverrideBack. Returning to the welcome state rebuilds the inventory,
 * re-enables the main screen after several layout frames, and destroys the sub-screen and control
 * panel once the welcome animation completes.
 */
using System.Collections;
using EVTELIX;
using UnityEngine;

public class MechanicScreen : ScreenController
{
	[Inject] private UIAssetManager uiAssets;
	[Inject] private EVTELIX.MechanicManager mechanicManager;
	[Inject] private UIAssetManager assetManager;
	[SerializeField] private Planimator animator;
	[SerializeField] private MechanicScreenWelcomeState welcomeState;
	[SerializeField] private MechanicScreenStatusBar statusBar;

	[Header("Create Blueprint")]
	[SerializeField] private MechanicScreenCreateBlueprint createPrefab;
	[SerializeField] private RectTransform createBlueprintRoot;

	[Header("Manage Blueprint")]
	[SerializeField] private MechanicScreenManageBlueprints managePrefab;
	[SerializeField] private RectTransform manageBlueprintRoot;

	[Header("Control Panel")]
	[SerializeField] private MechanicScreenControlPanel controlPanelPrefab;
	[SerializeField] private RectTransform controlPanelRoot;

	[Header("Control Panel")]
	[SerializeField] private MechanicScreenTradeCar tradeCarPrefab;
	[SerializeField] private RectTransform tradeCarRoot;

	private MechanicInventory inventory;
	private MechanicScreenCreateBlueprint createBlueprint;
	private MechanicScreenManageBlueprints manageBlueprints;
	private MechanicScreenControlPanel controlPanel;
	private MechanicScreenTradeCar tradeCar;

	protected override void OnAwake()
	{
		base.OnAwake();

		statusBar.Init(4);

		inventory = MechanicInventory.BuildArgs(settings);

		welcomeState.Init(inventory, animator);
		// Each handler starts a coroutine so that loading can span several frames.
		welcomeState.OnCreateBp += () => { StartCoroutine(LoadCreateBlueprint()); };
		welcomeState.OnManageBp += () => { StartCoroutine(LoadManageBlueprint()); };
		welcomeState.OnTradeCar += () => { StartCoroutine(LoadTradeCar()); };
	}

	public override void OnBackPressed()
	{
		// Checked in the order create, manage, trade car; the base handler runs only when none of
		// these is open.
		if (createBlueprint != null)
		{
			// When OverrideBack returns false, the sub-screen is closed and the welcome state
			// returns.
			if (!createBlueprint.OverrideBack())
				ReturnToWelcomeState(createBlueprint.gameObject);
			return;
		}

		if (manageBlueprints != null)
		{
			if (!manageBlueprints.OverrideBack())
				ReturnToWelcomeState(manageBlueprints.gameObject);
			return;
		}

		if (tradeCar != null)
		{
			ReturnToWelcomeState(tradeCar.gameObject);
			return;
		}

		base.OnBackPressed();
	}

	private IEnumerator LoadCreateBlueprint()
	{
		// Input stays locked until Unlock at the end, after the transition has finished.
		var inputLock = uiManager.LockInput();

		controlPanel = assetManager.InstantiatePrefab(controlPanelPrefab, controlPanelRoot);
		// Gives the control panel a frame before the create screen is built and initialized with
		// it.
		yield return new WaitForEndOfFrame();

		createBlueprint = assetManager.InstantiatePrefab(createPrefab, createBlueprintRoot);
		createBlueprint.Init(animator, controlPanel, inventory, statusBar);
		createBlueprint.OnStateOver += OnCreateBpOver;

		// RunTransition waits for the animation callback, so the main screen is hidden only after
		// the transition.
		yield return RunTransition("CreateNew");

		welcomeState.EnableMainScreen(false);

		inputLock.Unlock();
	}

	private IEnumerator LoadManageBlueprint()
	{
		var inputLock = uiManager.LockInput();

		controlPanel = assetManager.InstantiatePrefab(controlPanelPrefab, controlPanelRoot);
		yield return new WaitForEndOfFrame();

		manageBlueprints = assetManager.InstantiatePrefab(managePrefab, manageBlueprintRoot);
		manageBlueprints.Init(animator, controlPanel, inventory, statusBar);
		manageBlueprints.OnStateOver += OnManageStateOver;
		// Waits for the manage screen's own loading to finish before transitioning.
		yield return StartCoroutine(manageBlueprints.Load());

		yield return RunTransition("Manage");

		welcomeState.EnableMainScreen(false);

		inputLock.Unlock();
	}

	private IEnumerator LoadTradeCar()
	{
		var inputLock = uiManager.LockInput();

		tradeCar = assetManager.InstantiatePrefab(tradeCarPrefab, tradeCarRoot);
		tradeCar.Init(statusBar);

		// The lambda reads the tradeCar field at the time it is invoked.
		tradeCar.OnStateOver += () => { ReturnToWelcomeState(tradeCar.gameObject); };

		yield return RunTransition("TradeCar");

		welcomeState.EnableMainScreen(false);

		inputLock.Unlock();
	}

	/// <summary>
	/// Plays the named Planimator state, then yields each frame until its completion callback sets
	/// animated.
	/// </summary>
	private IEnumerator RunTransition(string stateName)
	{
		// wait 2 frames, otherwise Planimator throws exception if sorting layer is changed
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		bool animated = false;
		animator.Play(stateName,
			() =>
			{
				animated = true;
			});

		while (!animated)
			yield return null;
	}

	private void OnCreateBpOver()
	{
		// With a null root, the return still runs and only the sub-screen's destruction is
		// skipped.
		var sub = createBlueprint != null ? createBlueprint.gameObject : null;
		ReturnToWelcomeState(sub);
	}

	private void OnManageStateOver()
	{
		var sub = manageBlueprints != null ? manageBlueprints.gameObject : null;
		ReturnToWelcomeState(sub);
	}

	private void ReturnToWelcomeState(GameObject subsreenRoot)
	{
		StartCoroutine(ReturnToWelcomeState_Impl(subsreenRoot));
	}

	private IEnumerator ReturnToWelcomeState_Impl(GameObject subsreenRoot)
	{
		// Rebuilt from settings so the welcome state reflects any inventory changes made in the
		// sub-screen.
		inventory = MechanicInventory.BuildArgs(settings);
		welcomeState.Inventory = inventory;

		// Need to wait 2 frames to ensure main screen is visible before Planimator continues animation

		// Wait 1 frame so that UIManipulable.OnEnable fires which may in turn load child SxScrollRects
		// that next frame's Layout Rebuild relies upon.
		yield return new WaitForEndOfFrame();

		// Wait 1 more for layout rebuild.
		yield return new WaitForEndOfFrame();

		welcomeState.EnableMainScreen(true);

		// Wait a final frame for a contentSizeFitter update and a layout rebuild.
		yield return new WaitForEndOfFrame();

		bool animated = false;
		// Cleanup runs in the animation callback, so the sub-screen objects are destroyed only
		// after the welcome screen animation completes.
		welcomeState.UpdateWelcomeScreen(
			() =>
			{
				if (subsreenRoot != null)
					Destroy(subsreenRoot);

				if (controlPanel != null)
					Destroy(controlPanel.gameObject);

				controlPanel = null;
				createBlueprint = null;
				animated = true;
			});

		while (!animated)
			yield return null;
	}

	/// <summary>
	/// Exposes the animator to UI tests.
	/// </summary>
	public UITestSubjects UITest()
	{
		return new UITestSubjects
		{
			Planimator = animator,
		};
	}

	public struct UITestSubjects
	{
		public Planimator Planimator;
	}
}
