/*
 * Turns a server event-restriction model and the player's profile into display flags, localized
 * requirement text and lists of required ids for an event's car requirements. A Fill entry point
 * gets the restriction's error codes for the current car. It then runs one Fill step per
 * restriction kind and stores the player car ids that fit exactly or partially. Each step sets a
 * Restricted flag from whether its field is set and non-empty, a Passed flag from whether its
 * error code is absent, and a text. FilterCarModels reuses the required id arrays to narrow a car
 * catalogue, so it needs a Fill call first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using Thrift.Collections;

public class EventRestrictions
{
	public bool CarCountryRestricted;

	public bool CarBrandRestricted;

	public bool TuningAtelierRestricted;

	public bool CarModelRestricted;

	public bool IsAnyCarModel;

	public bool CarClassRestricted;

	public bool CarCPRRestricted;

	public int CarCPRMin;

	public int CarCPRMax;

	public bool CarPowerRestricted;

	public bool CarEngineRestricted;

	public bool CarWeightRestricted;

	/// <summary>
	/// Passed flags start true and id arrays start empty, so a kind that no Fill step touches
	/// counts as met and adds no filter.
	/// </summary>
	public bool CarCountryPassed = true;

	public int[] CarCountryRequired = new int[0];

	public bool CarBrandPassed = true;

	public string CarBrandRestriction = string.Empty;

	public int[] CarBrandsRequired = new int[0];

	public bool TuningAtelierPassed = true;

	public string TuningAtelierRestriction = string.Empty;

	public int[] TuningAteliersRequired = new int[0];

	public bool CarModelPassed = true;

	public string CarModelRestriction = string.Empty;

	public int[] CarModelsRequired = new int[0];

	public bool CarClassPassed = true;

	public CarClassTier[] CarClassesRequired = new CarClassTier[0];

	public bool CarCPRPassed = true;

	public string CarCPRRestriction = string.Empty;

	public bool CarPowerPassed = true;

	public string CarPowerRestriction = string.Empty;

	public bool CarEnginePassed = true;

	public string CarEngineRestriction = string.Empty;

	public bool CarWeightPassed = true;

	public string CarWeightRestriction = string.Empty;

	/// <summary>
	/// Ids of the player cars that the restriction model reports as exact or partial fits; each
	/// FillRestrictions call replaces both arrays.
	/// </summary>
	public long[] ExactApplicablePlayerCarIds = new long[0];

	public long[] PartialApplicablePlayerCarIds = new long[0];

	/// <summary>
	/// FillLicenseRestriction only ever sets this to false, never back to true.
	/// </summary>
	public bool CarLicensePassed = true;

	public bool HaveExactApplicablePlayerCars
	{
		get
		{
			return ExactApplicablePlayerCarIds.Length > 0;
		}
	}

	public bool HavePartialApplicablePlayerCars
	{
		get
		{
			return PartialApplicablePlayerCarIds.Length > 0;
		}
	}

	public void FillCareerRestrictions(THashSet<CarClassTier> classTiers, Settings settings)
	{
		// An empty error list makes every error-based Passed flag true. The license step also
		// returns at once, because it only runs on a class or model error.
		List<RestrictionErrorCode> errors = new List<RestrictionErrorCode>();
		EVTELIX.Network.Thrift.Model.EventRestrictions restrictions = new EVTELIX.Network.Thrift.Model.EventRestrictions
		{
			CarClassTiers = classTiers
		};
		FillRestrictions(errors, restrictions, settings);
	}

	public void FillRestrictions(EVTELIX.Network.Thrift.Model.EventRestrictions restrictions, Settings settings)
	{
		// Errors are computed against the player's current car, so the Passed flags describe that
		// car only.
		List<RestrictionErrorCode> errors = restrictions.GetAllRestrictionErrorCodes(settings.Profile.PlayerCars.CurrentCar);
		FillRestrictions(errors, restrictions, settings);
	}

	public void FillRestrictions(List<RestrictionErrorCode> errors, EVTELIX.Network.Thrift.Model.EventRestrictions restrictions, Settings settings)
	{
		// Class and brand must run before the car-model step. That step reads CarClassRestricted
		// and CarBrandRestricted to decide whether to derive those requirements from the listed
		// models and override their Passed flags.
		FillClassRestriction(errors, restrictions);
		FillCountryRestriction(errors, restrictions);
		FillBrandRestriction(errors, restrictions);
		FillTuningAtelierRestriction(errors, restrictions);
		FillCarModelRestriction(errors, restrictions, settings);
		FillCPRRestriction(errors, restrictions);
		FillPowerRestriction(errors, restrictions);
		FillEngineRestriction(errors, restrictions);
		FillWeightRestriction(errors, restrictions);
		FillLicenseRestriction(errors, restrictions);
		ExactApplicablePlayerCarIds = restrictions.GetAllExactSuitableCars(settings.Profile);
		PartialApplicablePlayerCarIds = restrictions.GetAllPartialSuitableCars(settings.Profile);
	}

	private void FillClassRestriction(List<RestrictionErrorCode> errors, EVTELIX.Network.Thrift.Model.EventRestrictions restrictions)
	{
		// A set that covers every class, per IsAllClassesPresented, counts as no restriction.
		// CarClassesRequired then keeps its previous value.
		CarClassRestricted = (restrictions.__isset.carClassTiers && restrictions.CarClassTiers.Count > 0 && !restrictions.IsAllClassesPresented());
		CarClassPassed = !errors.Contains(RestrictionErrorCode.INVALID_CAR_CLASS_TIER);
		if (CarClassRestricted)
		{
			// Sorted by tier, then class, for display. For example, {(B,2),(A,2),(C,1)} becomes
			// (C,1),(A,2),(B,2).
			CarClassesRequired = restrictions.CarClassTiers.OrderBy(delegate(CarClassTier ct)
			{
				return ct.Tier;
			}).ThenBy(delegate(CarClassTier ct)
			{
				return ct.CarClass;
			})
				.ToArray();
		}
	}

	private void FillLicenseRestriction(List<RestrictionErrorCode> errors, EVTELIX.Network.Thrift.Model.EventRestrictions restrictions)
	{
		// License checks only run when the current car already fails on class or model; otherwise
		// CarLicensePassed keeps its value.
		if (!errors.Contains(RestrictionErrorCode.INVALID_CAR_CLASS_TIER) && !errors.Contains(RestrictionErrorCode.INVALID_CAR_MODEL))
		{
			return;
		}
		Settings settings = DependencyInjector.Resolve<Settings>();
		// Model tiers are added to a copy, so the restriction's own class set stays as the event gave it.
		THashSet<CarClassTier> tHashSet = new THashSet<CarClassTier>(restrictions.CarClassTiers ?? new THashSet<CarClassTier>());
		if (restrictions.CarModels != null)
		{
			foreach (int carModel in restrictions.CarModels)
			{
				// Each listed model id is looked up in settings.Cars and its class tier is added,
				// so a model-only event still checks the classes of its cars.
				tHashSet.Add(settings.Cars[carModel].CarClassTier);
			}
		}
		foreach (CarClassTier item in tHashSet)
		{
			// One locked class tier is enough to fail the license check, so the loop stops at the
			// first.
			if (!settings.Profile.Locks.IsCarUnlocked(item))
			{
				CarLicensePassed = false;
				break;
			}
		}
	}

	private void FillCountryRestriction(List<RestrictionErrorCode> errors, EVTELIX.Network.Thrift.Model.EventRestrictions restrictions)
	{
		CarCountryPassed = !errors.Contains(RestrictionErrorCode.INVALID_CAR_COUNTRY);
		CarCountryRestricted = (restrictions.__isset.carCountries && restrictions.CarCountries.Count > 0);
		if (CarCountryRestricted)
		{
			CarCountryRequired = restrictions.CarCountries.ToArray();
		}
	}

	private void FillBrandRestriction(List<RestrictionErrorCode> errors, EVTELIX.Network.Thrift.Model.EventRestrictions restrictions)
	{
		CarBrandRestricted = (restrictions.__isset.carBrands && restrictions.CarBrands.Count > 0);
		CarBrandPassed = !errors.Contains(RestrictionErrorCode.INVALID_CAR_MARK);
		if (CarBrandRestricted)
		{
			CarBrandsRequired = restrictions.CarBrands.ToArray();
			// Brand names come from localization keys built as brand_ plus the id, joined with
			// commas.
			CarBrandRestriction = string.Join(", ", CarBrandsRequired.ConvertAll((int brandId) => ("brand_" + brandId).Localize()));
		}
		else
		{
			// labelWEReqAny is the any-value text shared by the unrestricted branches of brand,
			// atelier, model, power, engine and weight.
			CarBrandRestriction = "labelWEReqAny".Localize();
		}
	}

	private void FillTuningAtelierRestriction(List<RestrictionErrorCode> errors, EVTELIX.Network.Thrift.Model.EventRestrictions restrictions)
	{
		TuningAtelierPassed = !errors.Contains(RestrictionErrorCode.INVALID_CAR_TUNING_ATELIER);
		TuningAtelierRestricted = (restrictions.__isset.carTuningAteliers && restrictions.CarTuningAteliers.Count > 0);
		if (TuningAtelierRestricted)
		{
			TuningAteliersRequired = restrictions.CarTuningAteliers.ToArray();
			// A single atelier id of 1000 gets the stock label. FilterCarModels maps cars with no
			// tuning atelier to the same 1000, so such an event admits only those cars.
			if (restrictions.CarTuningAteliers.Count == 1 && TuningAteliersRequired[0] == 1000)
			{
				TuningAtelierRestriction = "labelEditionReqStock".Localize();
			}
			else
			{
				// Otherwise each id is cast to the TuningAtelier enum, and its name is used as the
				// localization key.
				TuningAtelierRestriction = string.Join(", ", TuningAteliersRequired.ConvertAll((int tuningAtelierId) => ((TuningAtelier)tuningAtelierId).ToString().Localize()));
			}
		}
		else
		{
			TuningAtelierRestriction = "labelWEReqAny".Localize();
		}
	}

	private void FillCarModelRestriction(List<RestrictionErrorCode> errors, EVTELIX.Network.Thrift.Model.EventRestrictions restrictions, Settings settings)
	{
		CarModelPassed = !errors.Contains(RestrictionErrorCode.INVALID_CAR_MODEL);
		CarModelRestricted = (restrictions.__isset.carModels && restrictions.CarModels.Count > 0);
		if (CarModelRestricted)
		{
			CarModelsRequired = restrictions.CarModels.ToArray();
			CarModelRestriction = string.Join(", ", CarModelsRequired.ConvertAll((int stockCarId) => settings.Cars[stockCarId].ModelName));
			PlayerCar playerCar = settings.Profile.PlayerCars.CurrentCar;
			// When the event sets no class list, required classes come from the listed models.
			// CarClassPassed is then recomputed by whether the current car's class and tier match
			// one of them, replacing the error-based value.
			if (!CarClassRestricted)
			{
				CarClassesRequired = CarModelsRequired.ConvertAll((int stockCarId) => new CarClassTier
				{
					CarClass = settings.Cars[stockCarId].Class,
					Tier = settings.Cars[stockCarId].Tier
				}).OrderBy(delegate(CarClassTier ct)
				{
					return ct.Tier;
				}).ThenBy(delegate(CarClassTier ct)
				{
					return ct.CarClass;
				})
					.ToArray();
				CarClassPassed = CarClassesRequired.Any((CarClassTier ct) => ct.CarClass.Equals(playerCar.Class) && ct.Tier.Equals(playerCar.Tier));
			}
			// Likewise, brands are taken from the models, with duplicates kept. CarBrandPassed
			// becomes whether the current car's stock brand is among them.
			if (!CarBrandRestricted)
			{
				CarBrandsRequired = CarModelsRequired.ConvertAll((int stockCarId) => settings.Cars[stockCarId].BrandId);
				CarBrandRestriction = string.Join(", ", CarBrandsRequired.ConvertAll((int brandId) => ("brand_" + brandId).Localize()));
				CarBrandPassed = CarBrandsRequired.Contains(playerCar.StockCar.BrandId);
			}
		}
		else
		{
			CarModelRestriction = "labelWEReqAny".Localize();
			// Only this branch sets IsAnyCarModel. Without it, FilterCarModels requires each car's
			// id to be in CarModelsRequired.
			IsAnyCarModel = true;
		}
	}

	private void FillCPRRestriction(List<RestrictionErrorCode> errors, EVTELIX.Network.Thrift.Model.EventRestrictions restrictions)
	{
		CarCPRPassed = !errors.Contains(RestrictionErrorCode.INVALID_CAR_POTENTIAL_RANK);
		// Both bounds must be set and non-negative; for example, min 3 and max 7 give the text ^3
		// - ^7. When not restricted, CarCPRRestriction keeps its previous value, empty on a new
		// instance, rather than the any-value text.
		CarCPRRestricted = (restrictions.__isset.carPotentialRankMin && restrictions.CarPotentialRankMin >= 0 && restrictions.__isset.carPotentialRankMax && restrictions.CarPotentialRankMax >= 0);
		if (CarCPRRestricted)
		{
			CarCPRMin = restrictions.CarPotentialRankMin;
			CarCPRMax = restrictions.CarPotentialRankMax;
			CarCPRRestriction = "^" + CarCPRMin + " - ^" + CarCPRMax;
		}
	}

	private void FillPowerRestriction(List<RestrictionErrorCode> errors, EVTELIX.Network.Thrift.Model.EventRestrictions restrictions)
	{
		CarPowerPassed = !errors.Contains(RestrictionErrorCode.INVALID_CAR_POWER);
		// Power counts as restricted only when both Min and Max are non-negative, so a negative
		// bound on either side turns it off.
		CarPowerRestricted = (restrictions.__isset.carPower && restrictions.CarPower.Min >= 0 && restrictions.CarPower.Max >= 0);
		if (CarPowerRestricted)
		{
			string arg = restrictions.CarPower.MetricUnits ? "UpgradeParam_POWER_suffix_imperial".Localize() : "UpgradeParam_POWER_suffix_metric".Localize();
			CarPowerRestriction = restrictions.CarPower.Min + " - " + restrictions.CarPower.Max + " " + arg;
		}
		else
		{
			CarPowerRestriction = "labelWEReqAny".Localize();
		}
	}

	private void FillEngineRestriction(List<RestrictionErrorCode> errors, EVTELIX.Network.Thrift.Model.EventRestrictions restrictions)
	{
		CarEnginePassed = !errors.Contains(RestrictionErrorCode.INVALID_CAR_ENGINE);
		CarEngineRestricted = (restrictions.__isset.carEngines && restrictions.CarEngines.Count > 0);
		if (CarEngineRestricted)
		{
			int[] array = restrictions.CarEngines.ToArray();
			// The engine text uses the Engine enum names of the ids and is not localized.
			CarEngineRestriction = string.Join(", ", array.ConvertAll((int carEngine) => ((Engine)carEngine).ToString()));
		}
		else
		{
			CarEngineRestriction = "labelWEReqAny".Localize();
		}
	}

	private void FillWeightRestriction(List<RestrictionErrorCode> errors, EVTELIX.Network.Thrift.Model.EventRestrictions restrictions)
	{
		CarWeightPassed = !errors.Contains(RestrictionErrorCode.INVALID_CAR_WEIGHT);
		CarWeightRestricted = (restrictions.__isset.carWeight && restrictions.CarWeight.Min >= 0 && restrictions.CarWeight.Max >= 0);
		if (CarWeightRestricted)
		{
			// The weight text is the min, the max and a localized unit suffix chosen by
			// MetricUnits; for example, 900 - 1400 followed by the suffix.
			string arg = restrictions.CarWeight.MetricUnits ? "UpgradeParam_WEIGHT_suffix_metric".Localize() : "UpgradeParam_WEIGHT_suffix_imperial".Localize();
			CarWeightRestriction = restrictions.CarWeight.Min + " - " + restrictions.CarWeight.Max + " " + arg;
		}
		else
		{
			CarWeightRestriction = "labelWEReqAny".Localize();
		}
	}

	public IEnumerable<Car> FilterCarModels(IEnumerable<Car> cars)
	{
		// Brands derived from several models of one maker repeat, so they are deduplicated. An
		// empty list means no filter on that attribute, and a car must pass every active filter.
		int[] brandsId = CarBrandsRequired.Distinct().ToArray();
		bool isBrandRestrictions = brandsId.Count() > 0;
		bool isCountryRestrictions = CarCountryRequired.Count() > 0;
		bool isCarClassRestrictions = CarClassesRequired != null && CarClassesRequired.Length > 0;
		bool isTunungAtelierRestrictions = TuningAteliersRequired.Count() > 0;
		// Cars without a tuning atelier are compared as 1000, matching the stock requirement.
		return cars.Where((Car c) => (!isBrandRestrictions || brandsId.Contains(c.BrandId)) && (!isCarClassRestrictions || CarClassesRequired.Contains(c.CarClassTier)) && (!isCountryRestrictions || CarCountryRequired.Contains(c.CountryId)) && (!isTunungAtelierRestrictions || TuningAteliersRequired.Contains(c.TuningAtelier.HasValue ? ((int)c.TuningAtelier.Value) : 1000)) && (IsAnyCarModel || CarModelsRequired.Contains(c.Id)));
	}

	public bool CurrentCarApplies(Settings settings, CrewManager crewManager)
	{
		// True only when the current car is among the exact fits and is not the crew racer's
		// active car.
		return ExactApplicablePlayerCarIds.Any((long c) => c == settings.Profile.PlayerCars.CurrentCar.Id && c != crewManager.CrewRacerActiveCarId);
	}
}
