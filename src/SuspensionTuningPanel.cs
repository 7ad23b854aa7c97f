/*
 * Drives the suspension tuning screen. Category toggles pick selectedType, and UpdatePanel
 * rebuilds the header and one slider per parameter of that type. Moving a slider writes the value
 * into suspensionManager.TuningCurrent and raises OnParameterChanged. The save, reset and factory
 * buttons persist or replace TuningCurrent and then refresh the active sliders. Their interactable
 * state comes from comparing TuningCurrent with TuningOnStart and TuningStock. OnCategoryUpgraded
 * locks input and plays each slider's upgrade animation in turn.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SuspensionTuningPanel : MonoBehaviour
{
	/// <summary>
	/// Category shown by the first UpdatePanel, before any toggle is switched on.
	/// </summary>
	private SuspensionTuningType selectedType = SuspensionTuningType.LOCK_KIT;

	[Inject]
	private SuspensionManager suspensionManager;
	[Inject]
	private UIManager uiManager;

	[SerializeField]
	private SuspensionTypeView[] categoryViews;
	[SerializeField]
	private SuspensionTuningCategoryHeader header;
	[SerializeField]
	private SuspensionTuningSlider[] sliders;
	[SerializeField]
	private HorizontalOrVerticalLayoutGroup layout;

	[Header("General")]
	[SerializeField]
	private ToggleGroup toggleGroup;
	[SerializeField]
	private TuningGamepadNavigation gamepadNavigation;

	[Header("Header")]
	[SerializeField]
	private Button saveButton;
	[SerializeField]
	private Button resetButton;
	[SerializeField]
	private Button resetFactoryButton;

	[Header("Camera placers")]
	[SerializeField]
	private CustomizationCameraPlacer frontCamera;
	[SerializeField]
	private CustomizationCameraPlacer rearCamera;

	[SerializeField]
	private Button upgradeButton;
	[SerializeField]
	private Button testdriveButton;

	public event Action OnCurrentTuningSet;

	public event Action<SuspensionTuningParameter, int> OnParameterChanged;

	public event Action<SuspensionTuningType, Color> OnUpgradeCategory;

	private void Awake()
	{
		this.upgradeButton.onClick.AddListener(delegate
		{
			// header.Color is only set once UpdatePanel has called header.Init.
			this.OnUpgradeCategory.Fire(this.selectedType, this.header.Color);
		});
		this.testdriveButton.onClick.AddListener(delegate
		{
			this.uiManager.LoadRace<DriftRaceTuning>(RaceTrack.DockDay, null);
		});
	}

	public void InitSuspensionTuning()
	{
		// Injection must come before UpdatePanel, which reads suspensionManager.
		DependencyInjector.Inject(this);
		this.UpdatePanel();
		this.InitGamepad();
		this.saveButton.onClick.AddListener(new UnityAction(this.OnSaveSuspension));
		this.resetButton.onClick.AddListener(new UnityAction(this.OnResetSuspension));
		this.resetFactoryButton.onClick.AddListener(new UnityAction(this.OnResetSuspensionToStock));
		this.UpdateActionButtons();
		SuspensionTypeView[] array = this.categoryViews;
		for (int i = 0; i < array.Length; i++)
		{
			SuspensionTypeView view = array[i];
			view.UpdateView();
			// The per-iteration local view is captured, so each listener passes its own view.
			view.Toggle.onValueChanged.AddListener(delegate(bool v)
			{
				this.OnSuspensionTypeToggle(v, view);
			});
			if (this.suspensionManager.SuspensionTutorialStartedAndIncompleted)
			{
				// During the unfinished suspension tutorial only the REAR_COILOVERS toggle is
				// switched on. Because the listener is already attached, switching it on selects
				// that category.
				view.Toggle.isOn = (view.Type == SuspensionTuningType.REAR_COILOVERS);
			}
		}
	}

	public void OnCategoryUpgraded(SuspensionTuningType type)
	{
		this.UpdateCategoryViews();
		UIManager.InputLock inputLock = this.uiManager.LockInput();
		this.AnimateUpgrade(type, 0, inputLock);
	}

	/// <summary>
	/// Runs the slider animations one after another through completion callbacks, incrementing i
	/// until it reaches the parameter count or the slider count, whichever is lower. Only then does
	/// it refresh the upgrade button and header and release the input lock. For example, 3
	/// parameters and 4 sliders animate sliders 0, 1 and 2 in order and then unlock.
	/// </summary>
	private void AnimateUpgrade(SuspensionTuningType type, int i, UIManager.InputLock inputLock)
	{
		SuspensionTuningLevel? level = this.suspensionManager.GetActiveLevel(type);
		if (i >= type.GetParameters().Length || i >= this.sliders.Length)
		{
			this.UpdateUpgradeButton(level);
			this.header.UpdateLevel(level);
			inputLock.Unlock();
			return;
		}
		this.sliders[i].PlayUpgradeAnimation(delegate
		{
			this.sliders[i].UpdateUpgradeLevel(level);
			this.sliders[i].Resize();
			this.AnimateUpgrade(type, ++i, inputLock);
		});
	}

	public void UpdateCategoryViews()
	{
		SuspensionTypeView[] array = this.categoryViews;
		for (int i = 0; i < array.Length; i++)
		{
			SuspensionTypeView suspensionTypeView = array[i];
			suspensionTypeView.UpdateView();
		}
	}

	private void UpdateUpgradeButton(SuspensionTuningLevel? categoryUpgradeLevel)
	{
		// The upgrade button stays visible unless the level equals FULL.
		this.upgradeButton.gameObject.SetActive(categoryUpgradeLevel == null || categoryUpgradeLevel != SuspensionTuningLevel.FULL);
	}

	private void UpdatePanel()
	{
		// Nothing is rebuilt while suspension is locked.
		if (!this.suspensionManager.SuspensionUnlocked)
		{
			return;
		}
		SuspensionTuningLevel? activeLevel = this.suspensionManager.GetActiveLevel(this.selectedType);
		SuspensionTuningParameter[] parameters = this.selectedType.GetParameters();
		this.UpdateUpgradeButton(activeLevel);
		this.header.Init(this.selectedType, activeLevel);
		int i;
		for (i = 0; i < parameters.Length; i++)
		{
			if (i >= this.sliders.Length)
			{
				break;
			}
			SuspensionTuningParameter param = parameters[i];
			SuspensionTuningSlider suspensionTuningSlider = this.sliders[i];
			suspensionTuningSlider.gameObject.SetActive(true);
			var str = param.ToString();
			// Parameters whose name contains "FRONT" switch to the front camera when their slider
			// is changed; all others switch to the rear camera.
			bool front = str.Contains("FRONT");

			suspensionTuningSlider.UpdateSlider(param, activeLevel).SetToggleGroup(this.toggleGroup).OnChanged = delegate(SuspensionTuningSlider s)
			{
				frontCamera.gameObject.SetActive(front);
				rearCamera.gameObject.SetActive(!front);
				OnSuspensionSlider(s);
			};
		}
		// Sliders beyond the parameter count are hidden.
		while (i < this.sliders.Length)
		{
			SuspensionTuningSlider suspensionTuningSlider = this.sliders[i];
			suspensionTuningSlider.gameObject.SetActive(false);
			i++;
		}
		// The layout is rebuilt at once so that the Resize calls below work on the updated layout.
		LayoutRebuilder.ForceRebuildLayoutImmediate(layout.GetComponent<RectTransform>());
		SuspensionTuningSlider[] array = this.sliders;
		for (i = 0; i < array.Length; i++)
		{
			SuspensionTuningSlider suspensionTuningSlider2 = array[i];
			suspensionTuningSlider2.Resize();
		}
		// After a rebuild the view returns to the front camera with no slider toggled.
		rearCamera.gameObject.SetActive(false);
		frontCamera.gameObject.SetActive(true);
		this.toggleGroup.TurnOffAllToggles();
	}

	private void OnResetSuspension()
	{
		this.suspensionManager.TuningCurrent = this.suspensionManager.TuningOnStart.Clone<SuspensionTuning>();
		this.OnTopPanelActionSuspension();
	}

	private void OnSaveSuspension()
	{
		this.suspensionManager.Save(delegate
		{
			this.OnTopPanelActionSuspension();
			this.OnCurrentTuningSet.Fire();
		}, null);
	}

	private void OnResetSuspensionToStock()
	{
		this.suspensionManager.TuningCurrent = this.suspensionManager.TuningStock.Clone<SuspensionTuning>();
		this.OnTopPanelActionSuspension();
	}

	private void OnTopPanelActionSuspension()
	{
		this.UpdateActionButtons();
		SuspensionTuningSlider[] array = this.sliders;
		for (int i = 0; i < array.Length; i++)
		{
			SuspensionTuningSlider suspensionTuningSlider = array[i];
			// Only active sliders are refreshed, meaning those bound to a parameter of the
			// selected type.
			if (suspensionTuningSlider.gameObject.activeSelf)
			{
				suspensionTuningSlider.UpdateValues();
			}
		}
		this.toggleGroup.TurnOffAllToggles();
		this.OnCurrentTuningSet.Fire();
	}

	private void UpdateActionButtons()
	{
		// Save and reset are enabled only when the current tuning differs from the one at start;
		// factory reset is enabled when it differs from stock.
		bool flag = !this.suspensionManager.TuningOnStart.Equals(this.suspensionManager.TuningCurrent);
		this.saveButton.interactable = flag;
		this.resetButton.interactable = flag;
		this.resetFactoryButton.interactable = !this.suspensionManager.TuningStock.Equals(this.suspensionManager.TuningCurrent);
	}

	private void OnSuspensionTypeToggle(bool val, SuspensionTypeView typeView)
	{
		// Toggle-off events and reselecting the current type are ignored, so the panel is rebuilt
		// only on a real change.
		if (val && this.selectedType != typeView.Type)
		{
			this.selectedType = typeView.Type;
			this.UpdatePanel();
		}
	}

	private void OnSuspensionSlider(SuspensionTuningSlider s)
	{
		float value = s.Slider.value;
		// The slider's float value is converted with FormatInt before it is stored in the Tuning
		// entry for its parameter.
		int num = s.Parameter.FormatInt(value);
		this.suspensionManager.TuningCurrent.Tuning[s.Parameter] = num;
		this.UpdateActionButtons();
		this.OnParameterChanged.Fire(s.Parameter, num);
	}

	private void InitGamepad()
	{
		// The gamepad receives every slider, including hidden ones.
		this.gamepadNavigation.Init((from s in this.sliders
		select s.Slider).ToList<Slider>());
	}
}
