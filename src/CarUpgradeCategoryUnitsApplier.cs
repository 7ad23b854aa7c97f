/*
 * Colors up to five upgrade-unit slots for the current player car, once, in Awake. For a regular
 * category, each slot's index comes from the purchased upgrade chosen as active for that unit. For
 * suspension, four slots map to tuning types and take the active upgrade level, and the fifth slot
 * is hidden. The index picks a border, background and installed-mark color from three parallel
 * tables, and shows either the installed mark or the not-installed mark.
 */
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class CarUpgradeCategoryUnitsApplier : MonoBehaviour
{
	[Inject]
	Settings settings;

	[SerializeField]
	UpgradeCategory category;
	[SerializeField]
	bool suspension;

	[SerializeField]
	UnitConfiguration unit1;
	[SerializeField]
	UnitConfiguration unit2;
	[SerializeField]
	UnitConfiguration unit3;
	[SerializeField]
	UnitConfiguration unit4;
	[SerializeField]
	UnitConfiguration unit5;

	static Color BlueColor = new Color(41 / 255f, 178 / 255f, 233 / 255f);
	static Color YellowColor = new Color(221 / 255f, 171 / 255f, 0);
	
	/// <summary>
	/// Parallel tables indexed by unit level: 0 is not installed and 1 to 4 are rising levels. An
	/// index outside 0 to 4 has no entry.
	/// </summary>
	static Color[] UnitBorderColors = {
		new Color(0.5f, 0.5f, 0.5f),
		Color.white,
		BlueColor,
		YellowColor,
		YellowColor
	};
	static Color[] UnitBackgroundColors = {
		new Color(0.5f, 0.5f, 0.5f),
		Color.white,
		BlueColor,
		YellowColor,
		Color.black
	};
	static Color[] UnitMarkInstalledColors = {
		Color.black,
		Color.black,
		Color.black,
		Color.black,
		YellowColor
	};

	void Awake()
	{
		DependencyInjector.Inject(this);
		
		if(suspension)
		{
			SetupSuspensionUnits();
		}
		else{
			
			SetUpUnit(UpgradeUnit.UNIT_1, unit1);
			SetUpUnit(UpgradeUnit.UNIT_2, unit2);
			SetUpUnit(UpgradeUnit.UNIT_3, unit3);
			SetUpUnit(UpgradeUnit.UNIT_4, unit4);
			SetUpUnit(UpgradeUnit.UNIT_5, unit5);
		}
	}

	void SetUpUnit(UpgradeUnit unit, UnitConfiguration config)
	{
		var car = settings.Profile.PlayerCars.CurrentCar;
		// A unit that the stock car does not offer is hidden entirely.
		bool active = car.StockCar.HasUpgrade(category, unit);
		if (!active)
		{
			config.BorderWidget.SetVisibility(false);
		}
		else
		{
			// Stays 0, shown as not installed, unless the unit is both purchased and active.
			int unitIndex = 0;

			bool hasTopLevelUpgrade = car.PurchasedUpgrades != null && car.PurchasedUpgrades.ContainsKey(category) && car.PurchasedUpgrades[category].ContainsKey(unit);
			bool hasCategoryUpgrade = car.ActiveUpgrades != null && car.ActiveUpgrades.ContainsKey(category) && car.ActiveUpgrades[category].ContainsKey(unit);
			
			if (hasCategoryUpgrade && hasTopLevelUpgrade)
			{
				var activeUpgrades = car.ActiveUpgrades[category];
				var purchasedUpgrades = car.PurchasedUpgrades[category];

				// For each unit, the active map gives the key of the chosen purchased instance.
				// Example: PlusPoints 2 gives index 3, which means a yellow border and background
				// with a black installed mark; the clamp keeps any installed upgrade at 1 or
				// above.
				var activeUpgradeInstance = purchasedUpgrades[unit][activeUpgrades[unit]];
				unitIndex = activeUpgrades.ContainsKey(unit) ? Mathf.Clamp(activeUpgradeInstance.PlusPoints + 1, 1, int.MaxValue) : 0;
			}
			SetConfigColor(config, unitIndex);
		}
	}

	void SetConfigColor(UnitConfiguration config, int unitColorsIndex){
		config.BorderWidget.color = UnitBorderColors[unitColorsIndex];
		config.BackgroundWidget.color = UnitBackgroundColors[unitColorsIndex];
		config.MarkInstalledWidget.color = UnitMarkInstalledColors[unitColorsIndex];
		// Index 0 shows only the not-installed mark; any higher index shows only the installed
		// one.
		config.MarkInstalledWidget.SetVisibility(unitColorsIndex > 0);
		config.MarkNotInstalledWidget.SetVisibility(unitColorsIndex == 0);
	}

	void SetupSuspensionUnits()
	{
		unit5.BorderWidget.SetVisibility(false);

		var dictionaryOfSuspensionsUnits = new Dictionary<SuspensionTuningType, UnitConfiguration>{
			{SuspensionTuningType.LOCK_KIT, unit1},
			{SuspensionTuningType.FRONT_COILOVERS, unit2},
			{SuspensionTuningType.REAR_COILOVERS, unit3},
			{SuspensionTuningType.ANTI_ROLL_BARS, unit4},
		};

		foreach (var dictionaryItem in dictionaryOfSuspensionsUnits)
		{
			int mainColorIndex = 0;
			var suspensionTuningUpgrade = settings.Profile.PlayerCars.CurrentCar.GetActiveSuspensionUpgrade(dictionaryItem.Key);
			if (suspensionTuningUpgrade != null)
			{
				// Example: a level whose integer value is 1 gives index 2, the blue colors; no
				// active upgrade leaves the index at 0.
				mainColorIndex = (int)suspensionTuningUpgrade.Level + 1;
			}
			SetConfigColor(dictionaryItem.Value, mainColorIndex);
		}
	}
}

/// <summary>
/// The widgets for one unit slot, assigned in the inspector and recolored by
/// CarUpgradeCategoryUnitsApplier.
/// </summary>
[System.Serializable]
public class UnitConfiguration
{
	public UIWidget BorderWidget;
	public UIWidget BackgroundWidget;
	public UIWidget MarkInstalledWidget;
	public UIWidget MarkNotInstalledWidget;
}
