/*
 * Builds the filter items for the shop filter screen and holds its bindable state. SetFilterList
 * clears ItemsList and adds a leading item for the chosen mode. It then appends either one item
 * per distinct brand followed by one per distinct tuning atelier, or one item per distinct
 * class-tier pair. GetClassesList and SortCars are public and static; IsContains and
 * CheckException keep null, SUPERCAR/NONE and EXOTIC/NONE pairs out of class lists. The partial
 * class adds ItemsList plus the BrandsSelected, NeedDownload and ScreenShown properties.
 */
using System.Collections.Generic;
using System.Linq;
using EZData;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.Network;

public partial class VMFilterScreenContext : NDataContextForShopInfoPanel {
	public VMFilterScreenContext() {
		
	}

	public void SetFilterList(bool brandsFilter, IEnumerable<Car> shopCars) {
		ItemsList.Clear();
		// After Clear, the first item is the mode's own entry built from the flag alone, ahead of
		// the specific brands or classes.
		ItemsList.Add(new NDataFilterItem(brandsFilter));

		// BrandsSelected records which mode the list shows, for binding.
		BrandsSelected = brandsFilter;

		if (brandsFilter) {
			SetBrandsList(shopCars);
		} else {
			SetClassList(shopCars);
		}
	}
    
	private void SetBrandsList(IEnumerable<Car> shopCars) {
		var tempListInt = new List<int>();
		var tempListTuning = new List<TuningAtelier>();

		// Sorting by BrandName puts brand items in alphabetical order; ateliers follow in the
		// order of their first car in that sorted list.
		var orderByCars = shopCars.OrderBy(c => c.BrandName).ToList();

		foreach (var car in orderByCars) {
			// Contains keeps each brand id once; for example, three cars of brand 5 yield one
			// item.
			if (!tempListInt.Contains(car.BrandId)) {
				tempListInt.Add(car.BrandId);
			}

			// Cars without an atelier contribute only their brand.
			if (car.TuningAtelier == null) {
				continue;
			}

			if (!tempListTuning.Contains(car.TuningAtelier.Value)) {
				tempListTuning.Add(car.TuningAtelier.Value);
			}
		}

		foreach (int variance in tempListInt) {
			ItemsList.Add(new NDataFilterItem(variance));
		}

		foreach (var variance in tempListTuning) {
			ItemsList.Add(new NDataFilterItem(variance));
		}
	}

	private void SetClassList(IEnumerable<Car> shopCars) {
		// Passes showInAllTiers false and includeFunClass true, so each real class-tier pair, FUN
		// included, gets one item.
		var list = GetClassesList(shopCars, false, true);

		var count = list.Count;
		for (var i = 0; i < count; i++) {
			ItemsList.Add(new NDataFilterItem(list[i]));
		}
	}

	/// <summary>
	/// Walks cars in SortCars order and collects distinct class-tier pairs in first-seen order.
	/// With showInAllTiers, each car's class adds both STREET and RACE pairs whatever its own tier;
	/// for example, one SUPERCAR car of tier NONE yields SUPERCAR/STREET and SUPERCAR/RACE. Without
	/// it, the car's own pair is used, and SUPERCAR or EXOTIC pairs with tier NONE are rejected by
	/// IsContains.
	/// </summary>
	public static List<CarClassTier> GetClassesList(IEnumerable<Car> shopCars, bool showInAllTiers = false, bool includeFunClass = false) {
		var carList = SortCars(shopCars);
		var resultList = new List<CarClassTier>();
		foreach (var car in carList) {
			// FUN cars are skipped unless includeFunClass is set.
			if (!includeFunClass && car.Class == CarClass.FUN) {
				continue;
			}

			var carClassTier = new CarClassTier();

			if (showInAllTiers) {
				carClassTier = new CarClassTier();
				carClassTier.CarClass = car.Class;
				carClassTier.Tier = Tier.STREET;
				if (!IsContains(resultList, carClassTier)) {
					resultList.Add(carClassTier);
				}
				carClassTier = new CarClassTier();
				carClassTier.CarClass = car.Class;
				carClassTier.Tier = Tier.RACE;
				if (!IsContains(resultList, carClassTier)) {
					resultList.Add(carClassTier);
				}
			} else {
				carClassTier.CarClass = car.Class;
				carClassTier.Tier = car.Tier;
				if (!IsContains(resultList, carClassTier)) {
					resultList.Add(carClassTier);
				}
			}
		}
		return resultList;
	}

	/// <summary>
	/// Orders cars in a fixed sequence: the six street classes as listed, then FUN street, the six
	/// race classes, and SUPERCAR and EXOTIC of any tier. Cars matching none of these groups, such
	/// as FUN race cars, are left out. Order within a group follows the input.
	/// </summary>
	public static List<Car> SortCars(IEnumerable<Car> shopCars) {
		// Materialising once lets each Where pass run over the list instead of re-enumerating
		// shopCars.
		var listLocal = shopCars.ToList();
		var listResult = new List<Car>();
		listResult.AddRange(listLocal.Where(c => c.Class == CarClass.COMPACT_SPORTS && c.Tier == Tier.STREET));
		listResult.AddRange(listLocal.Where(c => c.Class == CarClass.STREET_RACER && c.Tier == Tier.STREET));
		listResult.AddRange(listLocal.Where(c => c.Class == CarClass.MODERN_SPORTS && c.Tier == Tier.STREET));
		listResult.AddRange(listLocal.Where(c => c.Class == CarClass.CLASSIC_MUSCLE && c.Tier == Tier.STREET));
		listResult.AddRange(listLocal.Where(c => c.Class == CarClass.LUXURY_SPORTS && c.Tier == Tier.STREET));
		listResult.AddRange(listLocal.Where(c => c.Class == CarClass.MODERN_MUSCLE && c.Tier == Tier.STREET));
		listResult.AddRange(listLocal.Where(c => c.Class == CarClass.FUN && c.Tier == Tier.STREET));
		listResult.AddRange(listLocal.Where(c => c.Class == CarClass.COMPACT_SPORTS && c.Tier == Tier.RACE));
		listResult.AddRange(listLocal.Where(c => c.Class == CarClass.STREET_RACER && c.Tier == Tier.RACE));
		listResult.AddRange(listLocal.Where(c => c.Class == CarClass.MODERN_SPORTS && c.Tier == Tier.RACE));
		listResult.AddRange(listLocal.Where(c => c.Class == CarClass.CLASSIC_MUSCLE && c.Tier == Tier.RACE));
		listResult.AddRange(listLocal.Where(c => c.Class == CarClass.LUXURY_SPORTS && c.Tier == Tier.RACE));
		listResult.AddRange(listLocal.Where(c => c.Class == CarClass.MODERN_MUSCLE && c.Tier == Tier.RACE));
		listResult.AddRange(listLocal.Where(c => c.Class == CarClass.SUPERCAR));
		listResult.AddRange(listLocal.Where(c => c.Class == CarClass.EXOTIC));
		return listResult;
	}

	/// <summary>
	/// True means the element must not be added: CheckException excludes it, or a pair with the
	/// same class and tier is already listed; the match compares fields, not references.
	/// </summary>
	private static bool IsContains(List<CarClassTier> list, CarClassTier element) {
		if (CheckException(element)) {
			return true;
		}
		foreach (var item in list) {
			if (item == null) {
				continue;
			}

			if (item.CarClass == element.CarClass && item.Tier == element.Tier) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Null and SUPERCAR or EXOTIC with tier NONE count as already present, so they never enter a
	/// class list.
	/// </summary>
	private static bool CheckException(CarClassTier carClassTier) {
		if (carClassTier == null) {
			return true;
		}

		if (carClassTier.CarClass == CarClass.SUPERCAR && carClassTier.Tier == Tier.NONE) {
			return true;
		}

		if (carClassTier.CarClass == CarClass.EXOTIC && carClassTier.Tier == Tier.NONE) {
			return true;
		}
		return false;
	}
}

#region ItemPreInit

public partial class VMFilterScreenContext {
	/// <summary>
	/// The collection is readonly; its contents are replaced through Clear and Add rather than by
	/// reassigning it.
	/// </summary>
	protected readonly EZData.Collection<NDataFilterItem> privateItemsListProperty = new Collection<NDataFilterItem>();
	public EZData.Collection<NDataFilterItem> ItemsList {
		get { return privateItemsListProperty; }
	}

	#region GenericProperty

	/// <summary>
	/// Each property exposes the EZData Property for binding, plus a plain accessor that reads and
	/// writes through GetValue and SetValue.
	/// </summary>
	protected readonly EZData.Property<bool> privateBrandsSelectedProperty = new Property<bool>(false);
	public EZData.Property<bool> BrandsSelectedProperty {
		get { return privateBrandsSelectedProperty; }
	}
	public bool BrandsSelected {
		get { return BrandsSelectedProperty.GetValue(); }
		set { BrandsSelectedProperty.SetValue(value); }
	}
	
	#endregion

	#region GenericProperty

	protected readonly EZData.Property<bool> privateNeedDownloadProperty = new Property<bool>(false);
	public EZData.Property<bool> NeedDownloadProperty {
		get { return privateNeedDownloadProperty; }
	}
	public bool NeedDownload {
		get { return NeedDownloadProperty.GetValue(); }
		set { NeedDownloadProperty.SetValue(value); }
	}
	
	#endregion

	#region GenericProperty

	/// <summary>
	/// VMFilterScreen sets ScreenShown to true at the end of OnShow and to false in OnHide.
	/// </summary>
	protected readonly EZData.Property<bool> privateScreenShownProperty = new Property<bool>(false);
	public EZData.Property<bool> ScreenShownProperty {
		get { return privateScreenShownProperty; }
	}
	public bool ScreenShown {
		get { return ScreenShownProperty.GetValue(); }
		set { ScreenShownProperty.SetValue(value); }
	}
	
	#endregion
}

#endregion
