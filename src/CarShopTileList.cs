/*
 * Builds and runs a scrolling list of toggle tiles for the car shop, with one tile per stock car
 * or custom build from the filtered car list, and reports the chosen entry through OnCarSelected.
 * Init must run first: it injects dependencies, reads the filter and fills the list. OnStart then
 * picks a starting tile and subscribes to thumbnail renders, and OnClose removes that
 * subscription. RefillList builds two dictionaries, one from car id plus build id to a tile and
 * one from each tile back to its data. Every tile toggle goes through OnBtnSelected, which keeps
 * the selected tile and SelectedData in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using CustomBuildOrStock = EVTELIX.Cars.CustomBuildOrStock;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class CarShopTileList : MonoBehaviour {
	[SerializeField] private SnapList layout;
	[SerializeField] private CarTileShop carTilePrefab;
	[SerializeField] private ToggleGroup toggleGroup;

	private CarTileShop seletedTile;

	/// <summary>
	/// Stock entries are stored under a null build id (see CreateKey), so a stock car and each of
	/// its builds get separate keys.
	/// </summary>
	Dictionary<KeyValuePair<int,string>, CarTileShop> idsToBtns;
	Dictionary<CarTileShop, CustomBuildOrStock> btnToData;

    public List<Car> Cars { get; private set; }
	public CustomBuildOrStock SelectedData { get; private set; }

    public Action<CustomBuildOrStock> OnCarSelected;

	[Inject] private CarPictureRenderer thumbnailRenderer;
	[Inject] private CarAssetManager carAssetManager;
	[Inject] private ShopFilter shopFilter;
	[Inject] private UIManager uiManager;
	[Inject] private EnvironmentManager environmentManager;
	[Inject] private InAppPurchaseManager inAppPurchaseManager;
	[Inject] private Settings settings;
	[Inject] private ProductManager productManager;

	public void Init() {
		DependencyInjector.Inject(this);
        Cars = shopFilter.GetFilteredCars();
        RefillList();
	}

	public void OnStart() {
		SelectStartCar();
	}

	public void UpdateSelected() {
		if (seletedTile != null)
			seletedTile.InitShop(SelectedData);
	}

	/// <summary>
	/// Tries these in order: a pending career offer car, the last test-drive car with its build,
	/// the player's current car if it is in the filtered list, and then the first tile. A career
	/// offer car with no tile is still stored as SelectedData and fired without any tile being
	/// selected, and the method returns at that point.
	/// </summary>
	private void SelectStartCar() {
		// wait until the selected build is rendered to update preview image
		thumbnailRenderer.OnCarRendered += OnCustomBuildCarRendered;

		// if career offer car is given, select it
        bool careerOfferCarDone = false;
        if(productManager.HasPendingCareerOffer()) {
            var careerOfferCar = productManager.GetCareerOfferCar();
            if(careerOfferCar != null) {
                careerOfferCarDone = TrySelectWithCustomId(careerOfferCar.Id);
                if(!careerOfferCarDone) {
                    SelectedData = new CustomBuildOrStock(careerOfferCar, null);
                    OnCarSelected.Fire(SelectedData);
                    return;
                }
            }
        }

		// select try to select last selected one first
        if(!careerOfferCarDone && RaceShopTestDrive.CustomPlayerCar != null) {
			string customId = RaceShopTestDrive.CustomBuildCar != null ? RaceShopTestDrive.CustomBuildCar.Id : string.Empty;
			careerOfferCarDone = TrySelectWithCustomId(RaceShopTestDrive.CustomPlayerCar.StockCar.Id, customId);	
        }

		// if not done yet, try current player`s car
		if (!careerOfferCarDone) {
			var env = environmentManager.GetGarageEnvironment<ShopEnvironment>();
			var playerCar = env.CurrentStockCar;
			if ((playerCar != null) && (Cars.Any(c => c == playerCar))) {
				careerOfferCarDone = TrySelectWithCustomId(playerCar.Id);
			} else {
				// or first one
				careerOfferCarDone = SelectFirstInList();
			}
		}
		if (!careerOfferCarDone) {
			// if still not, select first on the list
			SelectFirstInList();
		}
	}

	public void OnClose() {
		thumbnailRenderer.OnCarRendered -= OnCustomBuildCarRendered;
	}

	/// <summary>
	/// Setting isOn fires the toggle listener, which selects the tile and starts an animated snap.
	/// The immediate snap then replaces that animation. The explicit OnBtnSelected call only
	/// matters when the toggle was already on; otherwise it returns at the same-tile check. An
	/// empty build id looks up the stock entry.
	/// </summary>
	public bool TrySelectWithCustomId(int id, string customBuildId = "") {
		var key = CreateKey(id, customBuildId);
		CarTileShop btn;
		if (idsToBtns.TryGetValue(key, out btn)) {
			btn.Toggle.isOn = true;
			btn.Toggle.Select();
			layout.SnapCenter(btn.Rect, SnapList.SelectType.SnapImmediate);
            OnBtnSelected(true, btn);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Skips children that have no CarTileShop. Turning the first tile's toggle on lets its
	/// listener do the selection, so nothing changes here if that toggle was already on. Returns
	/// false when there is no tile.
	/// </summary>
	public bool SelectFirstInList() {
		if (layout.ContentRoot.childCount == 0)
			return false;

		for (int i = 0; i < layout.ContentRoot.childCount; ++i) {
			var tile = layout.ContentRoot.GetChild(i).GetComponent<CarTileShop>();
			if (tile == null)
				continue;
			layout.SnapToMinBound(tile.Rect, SnapList.SelectType.SnapImmediate);
			tile.Toggle.isOn = true;
            return true;
		}

		return false;
	}

	/// <summary>
	/// Clears the existing tiles and rebuilds both dictionaries from Cars. A stock tile is added
	/// unless the car has a tuning atelier and non-empty CustomBuiltCars. In that case only the
	/// tiles from GetCustomBuilds appear; every other car gets its stock tile followed by any
	/// builds.
	/// </summary>
	public void RefillList() {
		layout.RemoveContent();

		btnToData = new Dictionary<CarTileShop, CustomBuildOrStock>();
		idsToBtns = new Dictionary<KeyValuePair<int,string>, CarTileShop>();
		foreach (var car in Cars) {
			var stockCar = new CustomBuildOrStock(car, null);
			if (!car.TuningAtelier.HasValue || car.CustomBuiltCars.IsEmpty())
			{
				// there are cars that have nothing so just e.g. gold2 
				// so that is why this condition is so complex
				SpawnBtn(stockCar);
			}
			
			car.GetCustomBuilds().ForEach(SpawnBtn);
		}

		layout.Align();
	}

	/// <summary>
	/// Ignores deselect events from the toggle group, repeated selection of the current tile, and
	/// tiles that are missing from btnToData.
	/// </summary>
	void OnBtnSelected(bool selected, CarTileShop tile) {
		if (!selected || tile == seletedTile)
            return;

		CustomBuildOrStock data = null;
		if (!btnToData.TryGetValue(tile, out data))
			return;

		seletedTile = tile;
		SelectedData = data;

		layout.SnapCenter(tile.Rect, SnapList.SelectType.RunAnimation);
		uiManager.ActiveScreen.UpdateGamepadSelected(tile.Toggle);

		OnCarSelected.Fire(data);
	}

	/// <summary>
	/// A later entry with the same key replaces the earlier tile in idsToBtns, although both tiles
	/// stay in the list.
	/// </summary>
	void SpawnBtn(CustomBuildOrStock data) {
		var tile = Instantiate(carTilePrefab);
		tile.name = carTilePrefab.name + "-" + layout.ContentRoot.childCount;

		tile.Rect.SetParent(layout.ContentRoot, false);
		tile.gameObject.SetActive(true);
		tile.Toggle.onValueChanged.AddListener((val) => OnBtnSelected(val, tile));
		tile.Toggle.group = toggleGroup;

		tile.InitShop(data);

		// init dictionaries so that we can access spawned buttons
		var key = CreateKey(data);
		btnToData[tile] = data;
		idsToBtns[key] = tile;
	}

	/// <summary>
	/// Turns empty and null build ids into null, so CreateKey(7, "") and CreateKey(7, null) both
	/// give (7, null), while CreateKey(7, "b1") gives (7, "b1").
	/// </summary>
	private KeyValuePair<int,string> CreateKey(int carId, string customBuildId = null)
	{
        var buildId = (string.IsNullOrEmpty(customBuildId)) ? null : customBuildId;
		var key = new KeyValuePair<int,string>(carId, buildId);
		return key;
    }

	private KeyValuePair<int,string> CreateKey(CustomBuildOrStock car)
	{
		return CreateKey(car.Car.Id, car.CustomBuild == null ? string.Empty : car.CustomBuild.Id);
    }

    /// <summary>
    /// Raised by the thumbnail renderer; it refreshes only the selected tile's logo from
    /// SelectedData.
    /// </summary>
    private void OnCustomBuildCarRendered()
    {
        if (seletedTile != null)
        {
            seletedTile.RefreshLogo(SelectedData);
		}
	}
}
