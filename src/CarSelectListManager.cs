/*
 * Builds a scrolling car-selection list where each car is first laid out as a lightweight
 * placeholder, and a fixed pool of 24 reusable tiles is shown only on placeholders the pool
 * releases. Each Load method first calls SpawnPool to create or clear the pool. It then adds
 * category headers and placeholders, each mapped to its tile content, and ends with
 * AfterLayoutDone, which rebuilds the layout and snaps the scroll. Every frame, Update asks the
 * pool, given the scroll mask, which placeholders gained or lost a tile, then initialises the
 * reused tiles and queues their reparenting. Toggling a tile raises the player-car or stock-car
 * event for the content it shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using Car = EVTELIX.Cars.Car;
using UnityEngine;
using UnityEngine.UI;
using GameName.CustomScrollRect;

public class CarSelectListManager : MonoBehaviour
{
    /// <summary>
    /// Data passed from the screen to LoadBrands, with every dictionary keyed by brand name.
    /// </summary>
    public class BrandListInfo
    {
        /// <summary>
        /// Owned cars grouped by brand; each group becomes one category, in array order.
        /// </summary>
        public IGrouping<string, PlayerCar>[] PlayerCars;
        /// <summary>
        /// Number of shop cars of the brand, or 0 when the shop has none of that brand.
        /// </summary>
        public readonly Dictionary<string, int> TotalBrandCars = new Dictionary<string, int>();
        /// <summary>
        /// Number of distinct stock models among the owned cars of the brand.
        /// </summary>
        public readonly Dictionary<string, int> UniqueBrandCars = new Dictionary<string, int>();
        /// <summary>
        /// Shop cars of the brand that no owned car is based on; a brand gets an entry only when
        /// its list is non-empty, which is why LoadBrands checks ContainsKey.
        /// </summary>
        public readonly Dictionary<string, List<Car>> MissingCars = new Dictionary<string, List<Car>>();
    }

    [Inject] private EVTELIX.Settings settings;
    [Inject] private UIManager uiManager;
    [Inject] private ShopFilter shopFilter;
    [Inject] private UIAssetManager uiAssetManager;

    public event Action OnCarChanged;
    public event Action<Car> OnStockSelected;
    public event Action<PlayerCar> OnPlayerCarSelected;

    [SerializeField] public ScrollRect scroll;
    [SerializeField] private RectTransform scrollMask;
    [SerializeField] private CarSelectCategory categoryPrefab;
    [SerializeField] private RectTransform listRoot;
    [SerializeField] private ToggleGroup toggleGroup;
    [SerializeField] private CarSelectTile tilePrefab;
    [SerializeField] private RectTransform carShopTile;
    [SerializeField] private RectTransform tilePlaceholder;
    [SerializeField] private RectTransform poolRoot;

    /// <summary>
    /// Holds the selected content rather than a tile, because tiles move between placeholders while
    /// scrolling; Update compares against it to restore the toggle state on whichever tile shows
    /// that content.
    /// </summary>
    private CarSelectTile.TileContent selectedToggle;
    private PoolPlacementQueue poolPlacementQueue;
    private CanvasPool<CarSelectTile, CarSelectTile.TileContent> tilePool;

    private void Awake()
    {
        DependencyInjector.Inject(this);

        categoryPrefab.gameObject.SetActive(false);

        poolPlacementQueue = new PoolPlacementQueue();
        tilePool = new CanvasPool<CarSelectTile, CarSelectTile.TileContent>();
        tilePrefab.gameObject.SetActive(false);

        carShopTile.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only tiles currently in use are refreshed; placeholders without a tile are not touched.
    /// </summary>
    public void RefreshCarName()
    {
        foreach (KeyValuePair<RectTransform, CarSelectTile> tile in tilePool.InUse)
        {
            tile.Value.RefreshCarName();
        }
    }

    /// <summary>
    /// Within each brand category, owned cars come first, ordered by CarRank descending, followed
    /// by that brand's missing shop cars; the favourites category is added before any brand when
    /// requested.
    /// </summary>
    public void LoadBrands(BrandListInfo brandsInfo, bool loadFavourites = true)
    {
        SpawnPool();

        if (loadFavourites)
        {
            SpawnFavouriteCategory();
        }

        foreach (var carBrand in brandsInfo.PlayerCars)
        {
            var category = uiAssetManager.InstantiatePrefab<CarSelectCategory>(categoryPrefab, listRoot, carBrand.Key);
            category.InitBrand(carBrand.Key, brandsInfo);
            foreach (var playerCar in carBrand.OrderByDescending(c => c.CarRank))
            {
                var placeholderTransform = uiAssetManager.InstantiatePrefab<RectTransform>(tilePlaceholder, category.transform, playerCar.Id.ToString());

                // Only the content is registered here; a tile is attached later, when the pool's
                // Update releases this placeholder.
                tilePool.SpawnedPlaceholders[placeholderTransform] = new CarSelectTile.TileContent
                {
                    PlayerCar = playerCar
                };
            }
            if (!brandsInfo.MissingCars.ContainsKey(carBrand.Key)) continue;
            foreach (Car car in brandsInfo.MissingCars[carBrand.Key])
            {
                var placeholderTransform = uiAssetManager.InstantiatePrefab<RectTransform>(tilePlaceholder, category.transform, car.Id.ToString());

                tilePool.SpawnedPlaceholders[placeholderTransform] = new CarSelectTile.TileContent
                {
                    StockCar = car
                };
            }
        }

        AfterLayoutDone();
    }

    /// <summary>
    /// Class counterpart of LoadBrands, with one category per class tier. Placeholders can all
    /// share the name "playercar" because the pool keys them by transform, not by name.
    /// </summary>
    public void LoadClass(IGrouping<CarClassTierCode, PlayerCar>[] classes, bool loadFavourites = true)
    {
        SpawnPool();
        if (loadFavourites)
        {
            SpawnFavouriteCategory();
        }

        foreach (var playerCar in classes)
        {
            var category = uiAssetManager.InstantiatePrefab<CarSelectCategory>(categoryPrefab, listRoot, playerCar.Key.ToString());
            category.InitClass(playerCar.Key);

            foreach (var car in playerCar.OrderByDescending(c => c.CarRank))
            {
                var placeholderTransform = uiAssetManager.InstantiatePrefab<RectTransform>(tilePlaceholder, category.transform,
                    "playercar");

                tilePool.SpawnedPlaceholders[placeholderTransform] = new CarSelectTile.TileContent
                {
                    PlayerCar = car
                };
            }
        }

        AfterLayoutDone();
    }

    /// <summary>
    /// Adds one placeholder per car under parent and carries the suitability and the optional
    /// callback into each content object; nothing becomes visible until Update assigns tiles.
    /// </summary>
    private void CreateCarTiles(List<PlayerCar> cars, CarSelectTile.CAR_SUITABILITY carSuitability, Transform parent, Action onCurrentCarSelected = null)
    {
        foreach (var playerCar in cars)
        {
            var placeholderTransform = uiAssetManager.InstantiatePrefab<RectTransform>(tilePlaceholder, parent, playerCar.Id.ToString());

            tilePool.SpawnedPlaceholders[placeholderTransform] = new CarSelectTile.TileContent
            {
                PlayerCar = playerCar,
                PlayerCarSuitability = carSuitability,
                OnSelected = onCurrentCarSelected
            };
        }
    }

    /// <summary>
    /// Only one group fills the "Allowed" category: suitable cars if there are any, otherwise
    /// partly suitable cars, otherwise the shop tile. So with 2 suitable and 3 partly suitable
    /// cars, the 3 are not listed. Only allowed tiles get the current-car callback.
    /// </summary>
    public void LoadCustomFilter(List<PlayerCar> suitableCars, List<PlayerCar> partSuitableCars, List<PlayerCar> notSuitableCars, int[] stockModelsAllowed, Action onCurrentCarSelected)
    {
        SpawnPool();
        CarSelectCategory category = uiAssetManager.InstantiatePrefab<CarSelectCategory>(categoryPrefab, listRoot, "Allowed");

        if (suitableCars.Count > 0)
        {
            category.InitCustomFilter(CarSelectTile.CAR_SUITABILITY.SUITABLE);
            CreateCarTiles(suitableCars, CarSelectTile.CAR_SUITABILITY.SUITABLE, category.transform, onCurrentCarSelected);
        }
        else if (partSuitableCars.Count > 0)
        {
            category.InitCustomFilter(CarSelectTile.CAR_SUITABILITY.PART_SUITABLE);
            CreateCarTiles(partSuitableCars, CarSelectTile.CAR_SUITABILITY.PART_SUITABLE, category.transform, onCurrentCarSelected);
        }
        else
        {
            // The shop tile is moved under the new category, not copied, so the next reload takes
            // it back before that category is removed.
            carShopTile.gameObject.SetActive(true);
            carShopTile.SetParent(category.transform, false);
            var button = carShopTile.GetComponentInChildren<Button>(true);
            if (button != null)
            {
                // Earlier runtime listeners are removed first, so repeated loads keep one handler
                // on the same button.
                button.onClick.RemoveAllListeners();
                // The closure keeps stockModelsAllowed, so the shop opens filtered to the models
                // passed to this load.
                button.onClick.AddListener(() =>
                {
                    shopFilter.Reset();
                    shopFilter.SetModelIdsFilter(stockModelsAllowed);
                    uiManager.LoadScene(SceneName.Shop);
                });
            }
        }

        // The not-allowed category is created even when notSuitableCars is empty.
        CarSelectCategory notSuitableCategory = uiAssetManager.InstantiatePrefab<CarSelectCategory>(categoryPrefab, listRoot,
            "NotAllowed");

        notSuitableCategory.InitCustomFilter(CarSelectTile.CAR_SUITABILITY.NON_SUITABLE);
        CreateCarTiles(notSuitableCars, CarSelectTile.CAR_SUITABILITY.NON_SUITABLE, notSuitableCategory.transform);

        AfterLayoutDone();
    }

    /// <summary>
    /// The first call, detected by an empty poolRoot, creates the 24 tiles. Later calls move every
    /// tile and the shop tile back under poolRoot before the old categories are destroyed, so the
    /// tiles survive the reset.
    /// </summary>
    private void SpawnPool()
    {
        if (poolRoot.childCount != 0)
        {
            CanvasPool<CarSelectTile, CarSelectTile.TileContent>.PoolUpdateResult result = tilePool.ClearSpawned();
            foreach (CarSelectTile tile in result.ReturnedToPool)
            {
                tile.transform.SetParent(poolRoot, false);
            }
            foreach (CarSelectTile tile in tilePool.Available)
                tile.transform.SetParent(poolRoot, false);
            // A fresh queue drops moves that were queued for placeholders which are about to be
            // destroyed.
            poolPlacementQueue = new PoolPlacementQueue();
            carShopTile.SetParent(poolRoot, false);
            carShopTile.gameObject.SetActive(false);
            listRoot.DestroyChildren();
            return;
        }
        
        listRoot.DestroyChildren();
        for (var i = 0; i < 24; i++)
        {
            CarSelectTile tile = uiAssetManager.InstantiatePrefab<CarSelectTile>(tilePrefab, poolRoot, i.ToString());
            
            // tile is declared inside the loop, so each listener captures its own tile.
            tile.CarTile.Toggle.onValueChanged.AddListener((val) => OnTileToggle(val, tile));

            tilePool.Available.Push(tile);
            // This adds whatever delegate OnCarChanged holds at this moment, so handlers must be
            // subscribed to OnCarChanged before the first load; later subscribers are not reached
            // through these tiles.
            tile.OnCurrentCarSelected += OnCarChanged;
        }
    }

    /// <summary>
    /// Ignores toggles switching off and re-selection of the same content. A content object may
    /// carry a player car, a stock car or both, and an event is raised for each one that is set.
    /// </summary>
    private void OnTileToggle(bool val, CarSelectTile tile)
    {
        if (!val || tile.Content == selectedToggle) return;

        selectedToggle = tile.Content;
        if (selectedToggle.PlayerCar != null)
        {
            OnPlayerCarSelected.Fire(selectedToggle.PlayerCar);
        }

        if (selectedToggle.StockCar != null)
        {
            OnStockSelected.Fire(selectedToggle.StockCar);
        }
    }

    /// <summary>
    /// A favourite car gets a placeholder here and another in its brand or class category, each
    /// with its own content object.
    /// </summary>
    private void SpawnFavouriteCategory()
    {
        var category = uiAssetManager.InstantiatePrefab<CarSelectCategory>(categoryPrefab, listRoot, "Favourite");
        category.InitFavoutiteCars();

        List<PlayerCar> favouriteCars = settings.Profile.PlayerCars.FavouriteCars;
        foreach (var favouriteCar in favouriteCars)
        {
            var transform = uiAssetManager.InstantiatePrefab<RectTransform>(tilePlaceholder, category.transform, favouriteCar.Id.ToString());

            tilePool.SpawnedPlaceholders[transform] = new CarSelectTile.TileContent()
            {
                PlayerCar = favouriteCar
            };
        }
    }

    /// <summary>
    /// Forcing the rebuild gives the placeholders their final positions in this frame, before the
    /// pool measures them against the mask in Update.
    /// </summary>
    private void AfterLayoutDone()
    {
        LayoutRebuilder.ForceRebuildLayoutImmediate(scroll.content);

        scroll.SnapTileMax(scroll.content.GetChild(0) as RectTransform);

        poolPlacementQueue.UpdateDirection = PoolPlacementQueue.ChangeParentDirection.RightToLeft;
    }

    /// <summary>
    /// Per frame: update the pool against the mask, queue newly released tiles onto their
    /// placeholders and initialise them, queue freed tiles back to poolRoot, then apply the queued
    /// parent changes.
    /// </summary>
    private void Update()
    {
        if (tilePool == null || tilePool.SpawnedPlaceholders == null) return;

        //we need this because toggle group forces a toggle to be selected and we can't have that when using the pool
        toggleGroup.allowSwitchOff = true;

        CanvasPool<CarSelectTile, CarSelectTile.TileContent>.PoolUpdateResult result = tilePool.Update(scrollMask);

        foreach (Tuple<RectTransform, CarSelectTile, CarSelectTile.TileContent> placeholder in result.ReleasedLive)
        {
            poolPlacementQueue.Queue(placeholder.Item2.transform, placeholder.Item1);
            placeholder.Item2.Init(placeholder.Item3);
            // The toggle is set from the content, not the tile, so a recycled tile appears
            // selected only while it shows the selected content.
            placeholder.Item2.CarTile.Toggle.SwitchSilently(placeholder.Item3 == selectedToggle);
        }

        foreach (CarSelectTile tile in result.ReturnedToPool)
        {
            poolPlacementQueue.Queue(tile.transform, poolRoot);
        }

        toggleGroup.allowSwitchOff = false;

        poolPlacementQueue.UpdateParentChange(2);
    }
}
