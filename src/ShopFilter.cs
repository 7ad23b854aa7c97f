/*
 * Decides which shop cars are listed, using up to four optional criteria: brand ids, tuning
 * ateliers, model ids and class/tier pairs. A criterion that is null or an empty array imposes no
 * restriction, and a car must pass every criterion that is set. GetFilteredCars may first add a
 * class/tier filter derived from the player's license. It then orders the matches, and falls back
 * to the full shop list when nothing matches.
 */
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;
using System;
using System.Collections.Generic;
using System.Linq;

public class ShopFilter
{
	[Inject]
	private Settings settings;

	[Inject]
	private CarPurchaseManager carPurchaseManager;

	public bool BrandsFiltered { get { return brandsFilter != null && brandsFilter.Length > 0; } }
	public bool TuningAteliersFiltered { get { return tuningAteliersFilter != null && tuningAteliersFilter.Length > 0; } }
	public bool ModelIdsFiltered { get { return modelIdsFilter != null && modelIdsFilter.Length > 0; } }
	public bool ClassTiersFiltered { get { return classTiersFilter != null && classTiersFilter.Length > 0; } }
	/// <summary>
	/// Set by callers; while true, the automatic license-based class filter is never applied.
	/// </summary>
	public bool ManuallyAppliedFromShopFiltersScreen { get; set; }
	public bool HaveAnyFilters { get { return BrandsFiltered || ClassTiersFiltered || ModelIdsFiltered || TuningAteliersFiltered; } }

	private int[] brandsFilter;
	private TuningAtelier[] tuningAteliersFilter;
	private int[] modelIdsFilter;
	private CarClassTier[] classTiersFilter;


    /// <summary>
    /// Street cars come first, sorted by class id and then price, followed by race cars sorted the
    /// same way; cars of any other tier are dropped at this step. The final stable sort then moves
    /// cars listed in Config.NewCars to the front while keeping the order within each group.
    /// </summary>
    public List<Car> GetFilteredCars()
    {
        UpdateFilterByCurrentCarClassIfNeeded();
        var result = carPurchaseManager.ShopCars
            .Where(CheckCar)
			.ToList();
        var raceCars = result.Where(c => c.Tier == Tier.RACE).ToList();
        var streetCars = result.Where(c => c.Tier == Tier.STREET).OrderBy(c => c.ClassId).ThenBy(c => c.PurchasePrice.Amount).ToList();
        var additionalRaceCars = raceCars.OrderBy(c => c.ClassId).ThenBy(c => c.PurchasePrice.Amount).ToList();
        result.Clear();
        result.AddRange(streetCars);
        result.AddRange(additionalRaceCars);
        result = result.OrderByDescending(c => settings.Config.NewCars.Contains(c.Id)).ToList();
        if (result.Count == 0)
            result = carPurchaseManager.ShopCars.ToList(); //to prevent empty collection
        return result;
    }

	public bool ShouldFilterByCurrentCarClass()
	{
		// Returns true when no player car either has a null StockCar or has a class level equal to
		// the profile's license number; an empty garage also returns true.
		var emptyProfile = !settings.Profile.PlayerCars.Any(c => c.StockCar == null || (int)c.CarClassLevel == (int)settings.Profile.License);
		return emptyProfile;
	}

	private void UpdateFilterByCurrentCarClassIfNeeded()
	{
		// The license filter is added only when no criterion is set, filters were not applied
		// manually, and the garage has no car at the license level. Once added, it stays in place,
		// so later calls see HaveAnyFilters as true and return here.
		if (HaveAnyFilters || ManuallyAppliedFromShopFiltersScreen || !ShouldFilterByCurrentCarClass())
			return;

		CarClassLevel license = (CarClassLevel)settings.Profile.License;
		var tiers = license.ToClassTierKeysList(true);
		SetClassTiersFilter(tiers.ToArray());
	}

    public void SetBrandsFilter(int[] brands)
    {
        this.brandsFilter = brands;
    }

    public void SetTuningAteliersFilter(TuningAtelier[] tuningAteliers)
    {
        this.tuningAteliersFilter = tuningAteliers;
    }

    /// <summary>
    /// Casts each raw int to TuningAtelier. The array must be non-null, because its Length is read
    /// directly.
    /// </summary>
    public void SetTuningAteliersFilter(int[] tuningAteliers)
    {
        tuningAteliersFilter = new TuningAtelier[tuningAteliers.Length];
        for (int i = 0; i < tuningAteliers.Length; i++)
            tuningAteliersFilter[i] = (TuningAtelier)tuningAteliers[i];
    }

    public void SetModelIdsFilter(int[] ids)
    {
        this.modelIdsFilter = ids;
    }

    public void SetClassTiersFilter(CarClassTier[] classTiers)
    {
        this.classTiersFilter = classTiers;
    }

    /// <summary>
    /// Replaces all four criteria with the event's required lists; an empty or null list clears
    /// that criterion.
    /// </summary>
    public void SetEventRestriction(EventRestrictions eventRestrictions)
    {
        SetModelIdsFilter(eventRestrictions.CarModelsRequired);
        SetBrandsFilter(eventRestrictions.CarBrandsRequired);
        SetTuningAteliersFilter(eventRestrictions.TuningAteliersRequired);
        SetClassTiersFilter(eventRestrictions.CarClassesRequired);
    }

	/// <summary>
	/// Clears the four criteria but leaves ManuallyAppliedFromShopFiltersScreen unchanged.
	/// </summary>
	public void Reset()
	{
		brandsFilter = null;
		classTiersFilter = null;
		modelIdsFilter = null;
		tuningAteliersFilter = null;
	}

    public bool CheckBrandId(int brandId)
    {
        return !BrandsFiltered || brandsFilter.Contains(brandId);
    }

    public bool CheckCarBrand(Car car)
    {
        return !BrandsFiltered || brandsFilter.Contains(car.BrandId);
    }

    public bool CheckCarTuningAtelier(Car car)
    {
        // A car without an atelier value passes only if NONE is in the filter. For example, the
        // filter {NONE} keeps only cars with no atelier, and with no atelier filter every car
        // passes.
        if (TuningAteliersFiltered && ((car.TuningAtelier.HasValue && tuningAteliersFilter.Contains(car.TuningAtelier.Value))
            || (!car.TuningAtelier.HasValue && tuningAteliersFilter.Contains(TuningAtelier.NONE)))) { return true; }
        return !TuningAteliersFiltered;
    }

    public bool CheckClassTier(CarClassTier classTierKey)
    {
        // Class and tier must match within the same filter entry; a class from one entry and a
        // tier from another do not count.
        return !ClassTiersFiltered || classTiersFilter.Any(ct => ct.CarClass.Equals(classTierKey.CarClass) && ct.Tier.Equals(classTierKey.Tier));
    }

    public bool CheckCarClassTier(Car car)
    {
        return !ClassTiersFiltered || classTiersFilter.Any(ct => ct.CarClass.Equals(car.Class) && ct.Tier.Equals(car.Tier));
    }

    public bool CheckCarModelId(int carId)
    {
        return !ModelIdsFiltered || modelIdsFilter.Contains(carId);
    }

    public bool CheckCarModelId(Car car)
    {
        return !ModelIdsFiltered || modelIdsFilter.Contains(car.Id);
    }

    public bool CheckCar(Car car)
    {
        return CheckCarBrand(car) && CheckCarClassTier(car) && CheckCarModelId(car) && CheckCarTuningAtelier(car);
    }
}
