/*
 * Drives the shop filter screen. On awake it creates a VMFilterScreenContext and subscribes to
 * item selection. On show it rebuilds the list by brand or by class and preselects the item
 * matching the current ShopFilter. Selecting an item resets ShopFilter, applies a single atelier,
 * brand or class-tier filter, marks it as manually applied and returns to CarShopScreen. The
 * noBackAfterSelection flag stops that return while OnShow selects items in code.
 */
using EZData;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;
using NguiLayouts.Lists;
using UnityEngine;

public class VMFilterScreen : ViewModelWithContextAbstract {
	private VMFilterScreenContext ContextFilters {
		get { return Context as VMFilterScreenContext; }
	}

	private Car CurrentEnvironmentCar {
		get { return environmentManager.GetGarageEnvironment<ShopEnvironment>().CurrentStockCar; }
	}

	[Inject] private EnvironmentManager environmentManager;
	[Inject] private CarPurchaseManager carPurchaseManager;
	[Inject] private ShopFilter shopFilter;


	[SerializeField] private NguiLayoutListAbstract nguiList;

	protected override void OnAwake() {
		Context = new VMFilterScreenContext();
		ContextFilters.SetCar(CurrentEnvironmentCar);
		// OnFilterItemSelected runs on each selection change, including the SelectItem calls
		// OnShow makes itself.
		ContextFilters.ItemsList.OnSelectionChange += OnFilterItemSelected;
	}

	protected override void OnShow() {
		ContextFilters.NeedDownloadProperty.SetValue(false);
		// Set before preselection so that SelectItem, which raises OnSelectionChange, reapplies
		// the filter without closing the screen; it is cleared once preselection ends.
		noBackAfterSelection = true;
		if (shopFilter.BrandsFiltered) {
			ContextFilters.SetFilterList(true, carPurchaseManager.ShopCars);

			// Items without a BrandId are skipped, and the loop stops at the first match, so at
			// most one item is preselected.
			for (var i = 0; i < ContextFilters.ItemsList.ItemsCount; i++) {
				var item = ContextFilters.ItemsList.GetItem(i);
				if (item.BrandId != null) {
					if(shopFilter.CheckBrandId(item.BrandId.Value)) {
						ContextFilters.ItemsList.SelectItem(i);
						break;
					}
				}
			}
		} else if (shopFilter.ClassTiersFiltered) {
			ContextFilters.SetFilterList(false, carPurchaseManager.ShopCars);

			for (var i = 0; i < ContextFilters.ItemsList.ItemsCount; i++) {
				var item = ContextFilters.ItemsList.GetItem(i);
				if (item.CarClassTier != null && shopFilter.CheckClassTier(item.CarClassTier)) {
					ContextFilters.ItemsList.SelectItem(i);
					break;
				}
			}
		}	 else {
			ContextFilters.SetFilterList(true, carPurchaseManager.ShopCars);
		}

		noBackAfterSelection = false;
		ContextFilters.ScreenShown = true;
	}

	protected override void OnHide() {
		ContextFilters.ScreenShown = false;
	}

	public override void OnBackPressed() {
		CloseScreen(delegate {
			uiManager.Open<CarShopScreen>();
		});
	}

	/// <summary>
	/// Marks the list's element data invalid so nguiList redraws from the rebuilt context list.
	/// </summary>
	private void UpdateList() {
		nguiList.SetElementsDataInvalidAndUpdate();
	}

	public void OnBrandsPressed() {
		ContextFilters.SetFilterList(true, carPurchaseManager.ShopCars);
		UpdateList();
	}

	public void OnClassPressed() {
		ContextFilters.SetFilterList(false, carPurchaseManager.ShopCars);
		UpdateList();
	}

	private bool noBackAfterSelection = false;

	private void OnFilterItemSelected() {
		var selectedItem = ContextFilters.ItemsList.SelectedItem;

		// A null selection leaves the shop filter unchanged.
		if (selectedItem == null) {
			return;
		}
		shopFilter.Reset();

		// Only one filter kind is applied: atelier first, then brand, otherwise class tier; a
		// missing value passes null to the setter.
		if (selectedItem.IsTuningAteliersFilter) {
			shopFilter.SetTuningAteliersFilter(selectedItem.TuningAtelier.HasValue ? new[]{selectedItem.TuningAtelier.Value} : null);
		} else if (selectedItem.IsBrandsFilter) {
			shopFilter.SetBrandsFilter(selectedItem.BrandId.HasValue ? new[]{selectedItem.BrandId.Value} : null);
		} else {
			shopFilter.SetClassTiersFilter(selectedItem.CarClassTier == null ? null : new[]{selectedItem.CarClassTier});
		}
		shopFilter.ManuallyAppliedFromShopFiltersScreen = true;

		if (!noBackAfterSelection) {
			OnBackPressed();
		}
	}
}
