/*
 * Drives one suspension parameter slider. CalculateRanges works out the stock value, the
 * configured min and max, the range reachable at full unlock and the range reachable at the
 * current upgrade level. InitUI loads these into the Slider, and UpdateLocks locks the slider when
 * no level is owned. Resize shrinks the slider rect inside its parent so it covers only the
 * unlocked part of the full-unlock track. A user move updates the value text, turns this slider's
 * toggle on and raises OnChanged.
 */
using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;
using PlayerCars = EVTELIX.PlayerCars;

public class SuspensionTuningSlider : MonoBehaviour
{
	[SerializeField]
	private Toggle toggle;

	[SerializeField]
	private Text label;

	[SerializeField]
	private Slider slider;

	[SerializeField]
	private SliderDirectionFill sliderFill;

	[SerializeField]
	private Image lockImage;

	[SerializeField]
	private Text currentValueTxt;

	[SerializeField]
	private AutoAnimation[] upgradeAnimation;

	[InjectAttribute]
	private EVTELIX.Settings settings;

	[InjectAttribute]
	private SuspensionManager suspensionManager;

	private RectTransform sliderRect;

	private RectTransform sliderParentRect;

	private float min;

	private float max;

	private float availableMin;

	private float availableMax;

	private float fullUnlockMin;

	private float fullUnlockMax;

	private float stock;

	private float current;

	private string format;

	/// <summary>
	/// Null means no upgrade level: the slider is locked and its available range collapses to the
	/// stock value.
	/// </summary>
	private SuspensionTuningLevel? currentLevel;

	/// <summary>
	/// Raised with this slider after each slider value change; it is set to null while InitUI sets
	/// values.
	/// </summary>
	public Action<SuspensionTuningSlider> OnChanged;

	public Slider Slider
	{
		get
		{
			return slider;
		}
	}

	public SuspensionTuningParameter Parameter { get; private set; }

	private void Awake()
	{
		sliderParentRect = slider.transform.parent.GetComponent<RectTransform>();
		sliderRect = slider.GetComponent<RectTransform>();
		slider.onValueChanged.AddListener(delegate
		{
			UpdateCurrentValue();
			toggle.isOn = true;
			OnChanged.Fire(this);
		});
	}

	/// <summary>
	/// DependencyInjector fills settings and suspensionManager first, and the ranges must exist
	/// before InitUI reads them.
	/// </summary>
	public SuspensionTuningSlider UpdateSlider(SuspensionTuningParameter parameter, SuspensionTuningLevel? level)
	{
		DependencyInjector.Inject(this);
		Parameter = parameter;
		currentLevel = level;
		CalculateRanges();
		InitUI();
		UpdateLocks();
		return this;
	}

	public SuspensionTuningSlider SetToggleGroup(ToggleGroup group)
	{
		toggle.group = group;
		return this;
	}

	public void UpdateValues()
	{
		UpdateUpgradeLevel(currentLevel);
	}

	/// <summary>
	/// The toggle's listeners are swapped out while refreshing, because the slider listener can
	/// turn the toggle on when InitUI sets the value; the saved listeners are put back afterwards.
	/// </summary>
	public void UpdateUpgradeLevel(SuspensionTuningLevel? level)
	{
		Toggle.ToggleEvent toggleEvent = toggle.onValueChanged;
		toggle.onValueChanged = new Toggle.ToggleEvent();
		currentLevel = level;
		CalculateRanges();
		InitUI();
		UpdateLocks();
		toggle.onValueChanged = toggleEvent;
	}

	public void Resize()
	{
		// Example: full unlock 0..10, available 2..6, parent 200 wide gives 20 per unit, a left
		// offset of 40 and a right offset of -80.
		float fullRange = fullUnlockMax - fullUnlockMin;
		float unitWidth = sliderParentRect.rect.size.x / fullRange;
		float lockedBelow = availableMin - fullUnlockMin;
		float lockedAbove = fullUnlockMax - availableMax;
		Vector2 offsetMin = sliderRect.offsetMin;
		Vector2 offsetMax = sliderRect.offsetMax;
		offsetMin.x = unitWidth * lockedBelow;
		offsetMax.x = (0f - unitWidth) * lockedAbove;
		// Equal ends give the rect zero width, so its left edge moves back by half a handle width.
		if (MathfUtils.EqualsByEpsilon(availableMin, availableMax))
		{
			offsetMin.x -= slider.handleRect.sizeDelta.x / 2f;
		}
		sliderRect.offsetMin = offsetMin;
		sliderRect.offsetMax = offsetMax;
		sliderFill.Resize();
	}

	/// <summary>
	/// Plays every upgrade animation at once; the callback runs when the last one has finished.
	/// </summary>
	public void PlayUpgradeAnimation(Action callback)
	{
		int left = upgradeAnimation.Length;
		if (left == 0)
		{
			callback.Fire();
			return;
		}
		foreach (AutoAnimation animation in upgradeAnimation)
		{
			animation.Play(delegate
			{
				if (--left == 0)
				{
					callback.Fire();
				}
			});
		}
	}

	/// <summary>
	/// A car-specific tuning config replaces the global one when the stock car has it.
	/// </summary>
	private void CalculateRanges()
	{
		PlayerCars.PlayerCar currentCar = settings.Profile.PlayerCars.CurrentCar;
		int value = currentCar.StockCar.Details.GetValue(Parameter);
		stock = Parameter.FormatFloat(value);
		SuspensionTuningParameterConfig suspensionTuningParameterConfig = settings.Config.SuspensionTuningConfig.Parameters[Parameter];
		if (currentCar.StockCar.SuspensionTuningConfig != null)
		{
			suspensionTuningParameterConfig = currentCar.StockCar.SuspensionTuningConfig.Parameters[Parameter];
		}
		// Multipliers override the absolute offsets: stock 2 with minMultiplier 0.5 gives min 1,
		// and maxMultiplier 1.5 gives max 3.
		min = stock - (float)suspensionTuningParameterConfig.Min;
		if (suspensionTuningParameterConfig.__isset.minMultiplier)
		{
			min = stock - Math.Abs(stock) * (1f - (float)suspensionTuningParameterConfig.MinMultiplier);
		}
		max = stock + (float)suspensionTuningParameterConfig.Max;
		if (suspensionTuningParameterConfig.__isset.maxMultiplier)
		{
			max = stock + Math.Abs(stock) * ((float)suspensionTuningParameterConfig.MaxMultiplier - 1f);
		}
		// Both ends move inward by one step of the fixed-float precision.
		min += 1f / (float)network_commonConstants.FIXED_FLOAT_PRECISION;
		max -= 1f / (float)network_commonConstants.FIXED_FLOAT_PRECISION;
		// Levels hold percentages: with stock 2, min 1 and a level worth 50, availableMin is 1.5.
		// Mathf.Lerp clamps the fraction to 0..1.
		float fullFraction = settings.Config.SuspensionTuningConfig.Levels[SuspensionTuningLevel.FULL] / 100f;
		fullUnlockMin = Mathf.Lerp(stock, min, fullFraction);
		fullUnlockMax = Mathf.Lerp(stock, max, fullFraction);
		availableMin = stock;
		availableMax = stock;
		if (currentLevel.HasValue)
		{
			float levelFraction = settings.Config.SuspensionTuningConfig.Levels[currentLevel.Value] / 100f;
			availableMin = Mathf.Lerp(stock, min, levelFraction);
			availableMax = Mathf.Lerp(stock, max, levelFraction);
		}
		// The shown value comes from the manager's current tuning, not from stock.
		int value2 = suspensionManager.TuningCurrent.Tuning[Parameter];
		current = Parameter.FormatFloat(value2);
	}

	private void UpdateLocks()
	{
		slider.interactable = currentLevel.HasValue;
		lockImage.gameObject.SetActive(!currentLevel.HasValue);
		currentValueTxt.gameObject.SetActive(currentLevel.HasValue);
	}

	private void InitUI()
	{
		UpdateFormat();
		// The outer range is widened whenever the available range goes past it.
		if (availableMin < min)
		{
			min = availableMin;
		}
		if (availableMax > max)
		{
			max = availableMax;
		}
		label.text = ("Upgrade_SUSPENSION_" + Parameter).Localize();
		currentValueTxt.text = current.ToString(format);
		Action<SuspensionTuningSlider> onChanged = OnChanged;
		OnChanged = null;
		// Front lock moves in whole numbers only.
		slider.wholeNumbers = Parameter == SuspensionTuningParameter.FRONT_LOCK;
		slider.minValue = availableMin;
		slider.maxValue = availableMax;
		// InverseLerp clamps, so a current value outside the available range pins the handle to
		// the nearest end.
		slider.normalizedValue = Mathf.InverseLerp(availableMin, availableMax, current);
		OnChanged = onChanged;
	}

	private void UpdateFormat()
	{
		// The span picks the decimals: 150 shows none, 5 shows two, 0.5 shows three.
		if (availableMax - availableMin > 100f)
		{
			format = "0";
		}
		else if (availableMax - availableMin > 1f)
		{
			format = "0.00";
		}
		else
		{
			format = "0.000";
		}
	}

	private void UpdateCurrentValue()
	{
		// Commas become dots, so cultures that use a decimal comma still show a dot.
		currentValueTxt.text = slider.value.ToString(format).Replace(',', '.');
	}
}
